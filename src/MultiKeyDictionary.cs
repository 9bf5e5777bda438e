/*
 * Stores values under a pair of keys, as an outer dictionary of inner dictionaries.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> dict;
        TryGetValue(key1, out dict);
        if (dict == null)
            return false;
        return dict.ContainsKey(key2);
    }

    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
            {
                // Reading a missing key adds an empty inner dictionary, so dict[a][b] = c works
                // directly, but plain lookups also grow Count.
                Add(key, new Dictionary<T2, T3>());
            }
            Dictionary<T2, T3> value;
            TryGetValue(key, out value);
            return value;
        }

    }
}

/*
 * Instance returns the most recently enabled T. Disabling any instance of T sets it to null.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get { return _instance; }
    }

    protected void OnEnable()
    {
        _instance = this as T;
    }

    protected void OnDisable()
    {
        _instance = null;
    }
}

// Stand-in for the Unity engine's player loop (host): the one world of objects, the messages Unity
// sends to scripts by name, coroutines, Instantiate and Destroy, and scene loading. A host program
// registers scene builders in Scenes and calls Frame or Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // Scene builders by name; Application.LoadLevel and LoadLevelAdditive call them.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        // Exceptions thrown by scripts: logged and kept, as Unity logs them and goes on.
        public static readonly List<Exception> Errors = new List<Exception>();

        static long s_NextId;
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<string> s_Loads = new List<string>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static List<GameObject> s_Building;
        static int s_Frame;

        internal static long NextId() { return ++s_NextId; }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
            if (s_Building != null) s_Building.Add(go);
        }

        internal static void Track(Component c) { s_Components.Add(c); }

        internal static IEnumerable<Component> Components() { return s_Components.Where(c => !c.m_Destroyed).ToList(); }

        // A component added outside a scene build or a copy wakes at once, when its object is active.
        internal static void Added(Component c)
        {
            if (s_Building == null && c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.m_Enabled && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (wasActive == go.activeInHierarchy || s_Building != null) return;
            foreach (GameObject g in Subtree(go))
            {
                foreach (Component c in g.m_Components.ToList())
                {
                    if (c.m_Destroyed) continue;
                    if (wasActive)
                    {
                        if (c is Behaviour b && b.m_Enabled && c.m_Awoken) Send(c, "OnDisable");
                        if (c is MonoBehaviour mb) StopCoroutines(mb);
                    }
                    else if (g.activeInHierarchy) Wake(c);
                }
            }
        }

        static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> all = new List<GameObject> { go };
            for (int i = 0; i < all.Count; i++) all.AddRange(all[i].transform.m_Children.Select(t => t.gameObject));
            return all;
        }

        // Unity calls a message on the most derived declaration of that name, whatever its access.
        internal static void Send(Component c, string message, object argument = null)
        {
            MethodInfo method = FindMethod(c.GetType(), message);
            if (method == null) return;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Console.WriteLine("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        static MethodInfo FindMethod(Type type, string message)
        {
            Tuple<Type, string> key = Tuple.Create(type, message);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
            }
            s_Methods[key] = found;
            return found;
        }

        // One frame of the player loop.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            s_Frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Behaviours().Where(b => !b.m_Started && b.m_Awoken && b.isActiveAndEnabled))
            {
                if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                mb.m_Started = true;
                Send(mb, "Start");
            }
            // As in Unity, the physics step sends its trigger messages before Update.
            Physics2D.StepTriggers();
            // This stub never sends FixedUpdate; Unity calls it on its fixed timestep before
            // Update.
            Call("Update");
            RunCoroutines(false);
            Call("LateUpdate");
            RunCoroutines(true);
            foreach (KeyValuePair<Object, float> d in s_Destroys.Where(d => d.Value <= Time.time + 1e-5f).ToList())
            {
                s_Destroys.Remove(d);
                DestroyNow(d.Key);
            }
            List<string> loads = s_Loads.ToList();
            s_Loads.Clear();
            foreach (string load in loads) Build(load);
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += 1f / 60f) Frame();
        }

        // Destroys every object and clears time, input, PlayerPrefs and the loaded scenes.
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.Where(o => !o.m_Destroyed && o.transform.parent == null).ToList()) DestroyNow(go);
            s_Objects.Clear();
            s_Components.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            s_Loads.Clear();
            Errors.Clear();
            s_Frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Physics2D.Reset();
            Random.Reset();
            Application.Reset();
            Screen.width = 1920;
            Screen.height = 1080;
            SystemInfo.deviceType = DeviceType.Desktop;
        }

        static List<MonoBehaviour> Behaviours() { return s_Components.OfType<MonoBehaviour>().ToList(); }

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) Send(mb, message);
        }

        internal static void Load(string name, bool additive)
        {
            if (!additive)
            {
                // Every root object is queued for destruction, whereas Unity's non-additive load
                // spares objects marked DontDestroyOnLoad.
                foreach (GameObject go in s_Objects.Where(o => !o.m_Destroyed && o.transform.parent == null).ToList()) Destroy(go, 0f);
            }
            s_Loads.Add(name);
        }

        static void Build(string name)
        {
            Action builder;
            if (!Scenes.TryGetValue(name, out builder))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded");
                return;
            }
            Building(builder);
        }

        // Runs a build with Awake and OnEnable held back until every object and field is in place.
        static void Building(Action build)
        {
            List<GameObject> outer = s_Building;
            List<GameObject> built = new List<GameObject>();
            s_Building = built;
            try { build(); }
            finally { s_Building = outer; }
            if (outer != null)
            {
                outer.AddRange(built);
                return;
            }
            foreach (GameObject go in built)
            {
                foreach (Component c in go.m_Components.ToList())
                    if (!c.m_Destroyed && go.activeInHierarchy) Wake(c);
            }
        }

        internal static T Instantiate<T>(T original, Transform parent, bool inWorld, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Building(() =>
            {
                copy = CopyTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                else if (!inWorld)
                {
                    position = source.transform.position;
                    rotation = source.transform.rotation;
                    inWorld = true;
                }
                if (inWorld)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
            });
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.transform.m_LocalPosition = source.transform.m_LocalPosition;
            copy.transform.m_LocalRotation = source.transform.m_LocalRotation;
            copy.transform.m_LocalScale = source.transform.m_LocalScale;
            foreach (Component c in source.m_Components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(childCopy.transform);
            }
            return copy;
        }

        // Copies what Unity would serialize: the state of engine components, and the public or
        // [Serializable] fields of scripts. References inside the copied hierarchy point at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
            Assembly engine = typeof(Host).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only the public fields of scripts are copied. Unity also copies private
                    // fields marked [SerializeField], so on a copy made here those fields stay at
                    // their defaults.
                    if (t.Assembly == engine || (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType)))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type type)
        {
            if (type.IsArray) return Serializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || type.Namespace == "UnityEngine" || type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !type.IsGenericType;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // An instance of a [Serializable] class comes back as the same reference, so the
            // original and the copy share it; Unity's Instantiate gives the copy its own instance.
            return value;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            // This stub sends no OnDestroy to the scripts of a destroyed object or component;
            // Unity sends it to each script that was awoken.
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    go.m_ActiveSelf = false;
                    ActivationChanged(go, true);
                }
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                foreach (GameObject g in Subtree(go))
                {
                    g.m_Destroyed = true;
                    foreach (Component c in g.m_Components) c.m_Destroyed = true;
                }
            }
            else if (obj is Component c)
            {
                if (c.gameObject.activeInHierarchy && c.m_Awoken)
                {
                    if (c is Behaviour b && b.m_Enabled) Send(c, "OnDisable");
                    if (c is MonoBehaviour mb) StopCoroutines(mb);
                }
                c.gameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
            s_Components.RemoveAll(x => x.m_Destroyed);
            s_Objects.RemoveAll(x => x.m_Destroyed);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // On an inactive object this stub returns null without a message; Unity also returns
            // null but logs an error.
            if (!owner.gameObject.activeInHierarchy) return null;
            Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines.Where(c => c.m_Owner == (object)owner)) co.m_Done = true;
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToList())
            {
                if (co.m_Done || co.m_EndOfFrame != endOfFrame) continue;
                if (!endOfFrame && (s_Frame < co.m_ResumeFrame || Time.time < co.m_ResumeTime - 1e-5f)) continue;
                Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Console.WriteLine("Exception in coroutine of " + co.m_Owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more || co.m_Done)
            {
                co.m_Done = true;
                return;
            }
            object current = co.m_Routine.Current;
            co.m_EndOfFrame = current is WaitForEndOfFrame;
            co.m_ResumeFrame = s_Frame + 1;
            // Only WaitForSeconds and WaitForEndOfFrame are recognized. Any other yielded value, a
            // Coroutine included, resumes on the next frame, while Unity waits until that
            // coroutine has finished.
            co.m_ResumeTime = current is WaitForSeconds w ? Time.time + w.m_Seconds : 0f;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done, m_EndOfFrame;
        internal int m_ResumeFrame;
        internal float m_ResumeTime;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}

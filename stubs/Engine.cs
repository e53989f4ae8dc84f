// Stand-in for the Unity engine's player loop and scene loading, which the host program drives: scene
// builders registered by name, waking (Awake, OnEnable, Start), frames on game time with Invoke,
// coroutines, FixedUpdate, Update and LateUpdate, Instantiate of prefabs and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static List<GameObject> live = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Timed> invokes = new List<Timed>();
        static readonly List<Timed> routines = new List<Timed>();
        static readonly List<Timed> destroys = new List<Timed>();
        static bool building;
        static int frame;
        internal static string pending;

        class Timed
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public Object target;
            public float due, repeat;
            public int after;
        }

        public static void Register(string sceneName, Action builder)
        {
            scenes[sceneName] = builder;
        }

        /// <summary>Every object in the scene, in the order it was made.</summary>
        public static List<GameObject> Objects
        {
            get { return live.ToList(); }
        }

        /// <summary>A clean world: no objects, no prefs, the clock at zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in live.ToList())
                Kill(go);
            live.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            PlayerPrefs.DeleteAll();
            pending = null;
            Application.loadedLevelName = "";
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
        }

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject part in Tree(go))
                live.Remove(part);
            return go;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
                Frame();
        }

        public static void Frame()
        {
            if (pending != null)
                Load();
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Start runs for scripts woken by other scripts' Start too, before this frame's updates.
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.started && Running(b)).ToList()).Count > 0)
                waiting.ForEach(Ready);
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (Timed t in invokes.Where(t => Time.time >= t.due && frame > t.after).OrderBy(t => t.due).ToList())
            {
                if (t.owner == null)
                {
                    invokes.Remove(t);
                    continue;
                }
                if (t.repeat >= 0f)
                    t.due += t.repeat;
                else
                    invokes.Remove(t);
                Call(t.owner, t.method);
            }
            // Coroutines resume here, ahead of FixedUpdate and Update, unlike Unity, where a
            // coroutine waiting on null or WaitForSeconds resumes after Update and before
            // LateUpdate.
            foreach (Timed t in routines.Where(t => Time.time >= t.due && frame > t.after).ToList())
            {
                routines.Remove(t);
                Step(t);
            }
            foreach (Timed t in destroys.Where(t => Time.time >= t.due).ToList())
            {
                destroys.Remove(t);
                Destroy(t.target, 0f);
            }
            // FixedUpdate runs once per frame whenever the clock moves, unlike Unity, which runs
            // it once for each fixed step that fits in the time passed, so zero or several times
            // in a frame.
            if (Time.deltaTime > 0f)
                Each(behaviours, "FixedUpdate");
            Each(behaviours, "Update");
            Each(behaviours, "LateUpdate");
        }

        /// <summary>Calls a message such as OnTriggerEnter or OnGUI on each running script of an object.</summary>
        public static void Message(GameObject go, string method, params object[] args)
        {
            // Disabled scripts get no message here, unlike Unity, which also sends trigger and
            // collision messages to disabled scripts.
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (Running(b))
                    Call(b, method, args);
            }
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (where == null ? "" : " (" + where + ")"));
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            if (!scenes.ContainsKey(name))
            {
                Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (GameObject go in live.Where(g => g.transform.parent is null && !g.persistent).ToList())
                Kill(go);
            Application.loadedLevelName = name;
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in live.ToList())
                Wake(go);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Ready(MonoBehaviour b)
        {
            if (!b.started && Running(b))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                Ready(b);
                if (Running(b))
                    Call(b, method);
            }
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed && go.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    if (b.enabled && go.activeInHierarchy)
                        Call(b, "OnEnable");
                }
            }
        }

        internal static void Added(Component c)
        {
            if (!building && live.Contains(c.gameObject))
                Wake(c.gameObject);
        }

        internal static void Activated(GameObject go)
        {
            if (building || !live.Contains(go))
                return;
            foreach (GameObject part in Tree(go).Where(g => g.activeInHierarchy))
            {
                foreach (MonoBehaviour b in part.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.awoken && b.enabled)
                        Call(b, "OnEnable");
                }
                Wake(part);
            }
        }

        // Deactivating an object stops the coroutines of its scripts, as in Unity.
        internal static void Deactivated(GameObject go)
        {
            // No OnDisable is called here, unlike Unity, which calls it on each enabled script
            // whose object leaves the active hierarchy.
            List<GameObject> parts = Tree(go);
            routines.RemoveAll(t => parts.Contains(t.owner.gameObject));
        }

        static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> all = new List<GameObject> { go };
            foreach (Transform child in go.transform.children)
                all.AddRange(Tree(child.gameObject));
            return all;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Timed { owner = owner, method = method, due = Time.time + time, repeat = repeat, after = frame });
        }

        // A coroutine runs at once up to its first yield, then on later frames when its wait is over.
        internal static void AddCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Step(new Timed { owner = owner, routine = routine });
        }

        static void Step(Timed t)
        {
            if (!Running(t.owner))
                return;
            try
            {
                if (!t.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            // Any yielded value other than WaitForSeconds counts as a one-frame wait here, while
            // Unity gives its other yield instructions their own waits.
            t.due = Time.time + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            t.after = frame;
            routines.Add(t);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed)
                return;
            if (t > 0f)
            {
                destroys.Add(new Timed { target = obj, due = Time.time + t });
                return;
            }
            // Destruction takes effect at once, unlike Unity, which destroys the object after the
            // current update loop, so it still compares unequal to null until then.
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                Kill(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called on the destroyed scripts, unlike Unity, which calls
        /// them.
        /// </summary>
        static void Kill(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                part.destroyed = true;
                foreach (Component c in part.components)
                    c.destroyed = true;
                live.Remove(part);
            }
            routines.RemoveAll(t => t.owner.destroyed);
            invokes.RemoveAll(t => t.owner.destroyed);
        }

        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), method);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e);
            }
        }

        static MethodInfo Find(Type type, string method)
        {
            if (methods.TryGetValue((type, method), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(m => m.Name == method);
            }
            methods[(type, method)] = found;
            return found;
        }

        /// <summary>Instantiate: copies an object's hierarchy with its scripts' fields; references into the
        /// copied hierarchy point at the copy. The copy is in the scene and wakes at once.</summary>
        internal static T Copy<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!building && copy.activeInHierarchy)
            {
                foreach (GameObject part in Tree(copy).Where(g => g.activeInHierarchy))
                    Wake(part);
            }
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parentField = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.owner = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied, private ones included, unlike Unity, which
                // copies only serialized fields and leaves the others at their initial values in
                // the copy.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            }
            if (from is Behaviour behaviour)
                ((Behaviour)to).enabled = behaviour.enabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            if (value is Array array)
            {
                Array made = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    made.SetValue(Remap(array.GetValue(i), map), i);
                return made;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList made = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    made.Add(Remap(item, map));
                return made;
            }
            return value;
        }

        /// <summary>The saved prefs, sorted by key, as "key = value".</summary>
        public static List<string> Prefs()
        {
            return PlayerPrefs.values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + p.Value).ToList();
        }
    }
}

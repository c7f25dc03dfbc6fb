// Stand-in for the Unity engine's core, not Unity's code: scene objects, components, and the frame
// loop that sends the scripts their messages. Only what the scripts in src/ and the start (host/) use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original, null, original.name + "(Clone)");

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Deferred to the end of the frame.
        public static void Destroy(Object obj) => Engine.Doomed.Add(obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object[] FindObjectsOfType(Type type) =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray<Object>();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool self = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.Objects.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => self = value;

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T Attach<T>(T component) where T : Component
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, which skips inactive objects here, this searches the object and all its
        /// children whether they are active or not.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => owner.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public enum Space { World, Self }

    // No rotation maths: a position is the parent's position plus the local offset.
    public class Transform : Component
    {
        internal Vector3 local;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        public void Translate(float x, float y, float z) => local += new Vector3(x, y, z);
        /// <summary>
        /// The Space argument is ignored. Unity moves along the object's rotated axes for
        /// Space.Self; here the offset is always added unrotated.
        /// </summary>
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(x, y, z);
        /// <summary>
        /// Adds the axis times the angle to the stored Euler angles, whereas Unity rotates about
        /// the given axis.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) => rotation = Quaternion.Euler(rotation.euler + axis * angle);
        /// <summary>
        /// Matches only a direct child's exact name; Unity also accepts a path such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.Now + time, rate = repeatRate });
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The player loop: the start builds scenes through Build and runs frames with Step.</summary>
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static Action<string> Build;
        internal static List<Object> Doomed = new List<Object>();
        internal static List<Timer> Timers = new List<Timer>();
        internal static string Scene, Pending;
        internal static double Now;

        internal class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double due;
            public float rate;
        }

        public static void Reset()
        {
            Objects.Clear(); Doomed.Clear(); Timers.Clear();
            Now = 0;
        }

        /// <summary>One frame. The start's presses and contacts come as events, before Update.</summary>
        public static void Step(float deltaTime, Action events = null)
        {
            Time.deltaTime = deltaTime;
            Now += deltaTime;
            Begin();
            events?.Invoke();
            Begin();
            foreach (MonoBehaviour b in Live()) if (b.started && On(b)) Send(b, "Update");
            foreach (Timer t in Timers.Where(t => t.due <= Now + 1e-4).ToList())
            {
                if (!Timers.Contains(t)) continue;
                if (t.routine != null || t.rate < 0) Timers.Remove(t);
                else t.due += t.rate;
                if (t.routine != null) Resume(t.owner, t.routine);
                else Send(t.owner, t.method);
            }
            foreach (Object o in Doomed.ToList())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c && c.gameObject.components.Remove(c)) Timers.RemoveAll(t => t.owner == c);
            }
            Doomed.Clear();
            Input.Clear();
            if (Pending != null) LoadPending();
        }

        static bool On(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Live() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Begin()
        {
            Wake();
            foreach (MonoBehaviour b in Live()) if (!b.started && On(b)) { b.started = true; Send(b, "Start"); }
        }

        // Awake for each behaviour whose object is active for the first time; OnEnable for each that
        // became enabled and active since it was last seen.
        static void Wake()
        {
            foreach (MonoBehaviour b in Live().Where(b => !b.awoken && b.gameObject.activeInHierarchy)) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in Live())
            {
                bool was = b.live;
                b.live = On(b);
                if (b.live && !was) Send(b, "OnEnable");
            }
        }

        public static void LoadPending()
        {
            foreach (GameObject g in Objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Remove(g);
            Scene = Pending;
            Pending = null;
            Build(Scene);
        }

        /// <summary>Takes an object and its children out of the scene, as a prefab is kept.</summary>
        public static GameObject Unlist(GameObject g)
        {
            foreach (Transform c in g.transform.children) Unlist(c.gameObject);
            Objects.Remove(g);
            return g;
        }

        static void Remove(GameObject g)
        {
            foreach (Transform c in g.transform.children) Remove(c.gameObject);
            Objects.Remove(g);
            Timers.RemoveAll(t => t.owner.gameObject == g);
        }

        /// <summary>A contact from the physics stand-in: each side hears of the other.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Touch(a, b);
            Touch(b, a);
        }

        static void Touch(GameObject g, GameObject other)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            {
                // Both messages go to every behaviour on each side, whatever the colliders are.
                // Unity sends OnTriggerEnter only when a collider is a trigger, and
                // OnCollisionEnter only otherwise.
                Send(m, "OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } });
                Collider collider = other.GetComponent<Collider>();
                if (collider != null) Send(m, "OnTriggerEnter", collider);
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent, string name)
        {
            GameObject copy = new GameObject(name) { tag = original.tag, self = original.self };
            copy.transform.SetParent(parent, false);
            copy.transform.local = original.transform.local;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component n = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                // Only public instance fields are copied, and by value: references to objects
                // inside the original keep pointing at them, where Unity points them at the copy,
                // and private serialized fields start at their defaults.
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(n, f.GetValue(c));
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform, child.gameObject.name);
            return copy;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Log(e, owner);
                return;
            }
            float wait = routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2;
            Timers.Add(new Timer { owner = owner, routine = routine, due = Now + wait });
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Method(Type type, string name, int arguments)
        {
            if (!methods.TryGetValue((type, name, arguments), out MethodInfo m))
                methods[(type, name, arguments)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == arguments);
            return m;
        }

        /// <summary>Calls a message by name, private or not, if the script has it.</summary>
        public static void Send(Component target, string message, params object[] args) => Call(target, Method(target.GetType(), message, args.Length), args);

        /// <summary>An exception thrown by a script is printed, as Unity logs it, and the frame goes on.</summary>
        public static void Call(Component target, MethodInfo method, object[] args)
        {
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException, target);
            }
        }

        static void Log(Exception e, Component target) => Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + ")");
    }
}

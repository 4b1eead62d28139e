/*
 * Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
 * Behaviour, MonoBehaviour, Transform) and for the player loop that runs the scripts. Not the
 * engine: no rendering, physics or animation, only what the project's scripts call, run frame by
 * frame by Engine.Frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every GameObject in one static list and drives scripts from Engine.Frame. Each frame
    /// starts new scripts, then runs Update, any Invoke calls that are due, LateUpdate, one step of
    /// each coroutine, OnGUI and the destroys that are due, in that order. Unlike Unity, coroutines
    /// resume after LateUpdate rather than after Update, and a destroyed script never gets
    /// OnDestroy.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        /// <summary>
        /// Compares references only, so here a destroyed object is not Equal to null, unlike Unity,
        /// where Equals treats a destroyed object as null just as == does.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = Engine.Clone(source, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Remap(copy, map);
            if (Engine.instantiated != null) Engine.instantiated(copy);
            if (copy.activeInHierarchy) Engine.Activate(copy);
            return (T)map[original];
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject gives an empty array here,
            // unlike Unity, which returns the active GameObjects.
            var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var result = (Object[])Array.CreateInstance(type, found.Length);
            found.CopyTo(result, 0);
            return result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            // A new object gets a RectTransform here, unlike Unity, which gives it a plain
            // Transform.
            AddComponent<RectTransform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (value == self) return;
            if (Engine.loading) { self = value; return; }
            bool was = activeInHierarchy;
            self = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (activeInHierarchy && !Engine.loading) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Engine.Walk(this, g => { if (includeInactive || g.activeInHierarchy) list.AddRange(g.components.OfType<T>()); });
            return list.ToArray();
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(c, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Matches the bare name only, unlike Unity, which also takes a path of parent and
            // child names joined by a slash.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                var mb = this as MonoBehaviour;
                if (mb != null && gameObject.activeInHierarchy && mb.awake) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time }); }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Only queues the routine, so its body first runs at Frame's coroutine step, unlike
            // Unity, which runs it at once up to its first yield.
            var co = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(co);
            return co;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    /// <summary>
    /// Step ignores whatever a routine yields, so this, null or any other wait resumes at the next
    /// Frame's coroutine step, unlike Unity, where this resumes at the end of the same frame.
    /// </summary>
    public class WaitForEndOfFrame { }

    public class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set
            {
                // World position and rotation are kept but localScale is not, unlike Unity, whose
                // parent setter also keeps world scale.
                Vector3 p = position; Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p; rotation = r;
            }
        }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void SetAsLastSibling()
        {
            // A root object keeps its place here, unlike Unity, which moves it last among the
            // scene's root objects.
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale, d = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }

    public class RectTransform : Transform { }

    /// <summary>The player loop: Frame runs one frame of every active script.</summary>
    public static class Engine
    {
        internal class Pending { public MonoBehaviour target; public string method; public float due; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>While a scene loads, scripts get no Awake or OnEnable; Awaken runs them after.</summary>
        public static bool loading;

        /// <summary>Told of each copy Instantiate makes and of each GameObject destroyed.</summary>
        public static Action<GameObject> instantiated, destroyed;

        /// <summary>Every live GameObject, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>Forgets every object, pending call, saved preference and engine static.</summary>
        public static void Reset()
        {
            loading = false;
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
            Time.time = 0f; Time.deltaTime = 0f;
            PlayerPrefs.DeleteAll(); Input.Reset(); Debug.lines.Clear(); GUI.labels.Clear();
            SceneManager.Reset(); Application.opened.Clear(); Application.quit = false;
            Application.internetReachability = Application.MachineReachability();
            AudioListener.volume = 1f; EventSystems.EventSystem.current = new EventSystems.EventSystem();
            RenderSettings.fogMode = FogMode.ExponentialSquared; RenderSettings.fogColor = Color.clear; RenderSettings.fogDensity = 0f; RenderSettings.ambientLight = Color.clear;
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.NextFrame();
            GUI.labels.Clear();
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.started && Running(b))) { b.started = true; StartOf(b); }
            foreach (var b in live.Where(Running)) Call(b, "Update");
            foreach (var p in invokes.Where(p => p.due <= Time.time).ToList())
            {
                invokes.Remove(p);
                if (p.target != null) Call(p.target, p.method);
            }
            foreach (var b in live.Where(Running)) Call(b, "LateUpdate");
            foreach (var co in coroutines.ToList()) Step(co);
            foreach (var b in live.Where(Running)) Call(b, "OnGUI");
            foreach (var d in destroyQueue.Where(d => d.Value <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                Kill(d.Key);
            }
            SceneManager.EndFrame();
        }

        static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void StartOf(MonoBehaviour b)
        {
            var m = Find(b.GetType(), "Start");
            if (m == null) return;
            if (m.ReturnType == typeof(IEnumerator)) b.StartCoroutine((IEnumerator)Guard(() => m.Invoke(b, null)));
            else Call(b, "Start");
        }

        static void Step(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || co.routine == null) { coroutines.Remove(co); return; }
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more) coroutines.Remove(co);
        }

        static object Guard(Func<object> f)
        {
            try { return f(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
                return null;
            }
        }
        static void Guard(Action a) { Guard(() => { a(); return null; }); }

        static MethodInfo Find(Type t, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((t, name), out m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().All(p => p.IsOptional));
            return methods[(t, name)] = m;
        }

        /// <summary>Calls the method of that name, public or not, on the script; false when it has none.</summary>
        public static bool Call(MonoBehaviour target, string method)
        {
            var m = Find(target.GetType(), method);
            if (m == null) return false;
            Call(target, m, m.GetParameters().Select(p => p.DefaultValue).ToArray());
            return true;
        }

        /// <summary>Calls the method with these arguments, as a button's onClick with a value does.</summary>
        public static void Call(MonoBehaviour target, MethodInfo m, object[] args)
        {
            var result = Guard(() => m.Invoke(target, args));
            if (result is IEnumerator) target.StartCoroutine((IEnumerator)result);
        }

        /// <summary>Awake once, then OnEnable, as a scene object wakes.</summary>
        public static void Awaken(Component c)
        {
            var b = c as MonoBehaviour;
            if (b == null) return;
            if (!b.awake) { b.awake = true; Call(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Walk(GameObject g, Action<GameObject> visit)
        {
            visit(g);
            foreach (var child in g.transform.children.ToList()) Walk(child.gameObject, visit);
        }

        internal static void Activate(GameObject g)
        {
            Walk(g, x => { if (x.activeInHierarchy) foreach (var c in x.components.ToList()) Awaken(c); });
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.awake && b.enabled) Call(b, "OnDisable");
            foreach (var a in g.components.OfType<Animator>()) a.Rebind();
            foreach (var child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            var g = o as GameObject;
            if (g == null)
            {
                var c = (Component)o;
                var b = c as MonoBehaviour;
                if (b != null && b.awake && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            if (g.activeInHierarchy) Deactivate(g);
            if (destroyed != null) destroyed(g);
            Walk(g, x =>
            {
                x.destroyed = true;
                foreach (var c in x.components) c.destroyed = true;
                objects.Remove(x);
            });
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
            copy.SetActive(false);
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                // Copies every instance field, public or private, unlike Unity, which copies only
                // serialized fields.
                CopyFields(c, n);
                n.gameObject = copy;
                n.destroyed = false;
                var mb = n as MonoBehaviour;
                if (mb != null) { mb.awake = false; mb.started = false; }
                copy.components.Add(n);
                map[c] = n;
            }
            if (parent != null) copy.transform.parent = parent;
            foreach (var child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.self = source.self;
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.Name != "children") yield return f;
        }

        static void CopyFields(object from, object to)
        {
            foreach (var f in Fields(from.GetType())) if (f.Name != "<gameObject>k__BackingField") f.SetValue(to, f.GetValue(from));
        }

        internal static void Remap(GameObject root, Dictionary<object, object> map)
        {
            Walk(root, g =>
            {
                foreach (var c in g.components.Skip(1))
                    foreach (var f in Fields(c.GetType()))
                    {
                        object v = f.GetValue(c), m;
                        if (v != null && map.TryGetValue(v, out m)) f.SetValue(c, m);
                    }
            });
        }
    }
}

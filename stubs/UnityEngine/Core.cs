// Stand-in for the Unity engine, not the engine: objects, components, messages, coroutines and the
// frame loop, written from what the game's scripts in src/ call. Hosts (tests, the example) drive it
// through the Engine class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal bool destroyed;

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Here ToString gives only the name; Unity's adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.destroys.Add(new Engine.TimedDestroy { target = obj, left = t });
        }

        public static Object Instantiate(Object original) { return Instantiate(original, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is GameObject go) return Engine.Clone(go, position, rotation);
            var comp = (Component)original;
            var copy = Engine.Clone(comp.gameObject, position, rotation);
            return copy.components[comp.gameObject.components.IndexOf(comp)];
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => type.IsInstanceOfType(c)).ToArray();
            var arr = Array.CreateInstance(type, found.Length);
            Array.Copy(found, arr, found.Length);
            return (Object[])arr;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isActive = true;
        public bool activeSelf { get { return isActive; } }
        public string tag = "Untagged";
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get
            {
                var p = transform.parent;
                return !destroyed && isActive && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (isActive == value) return;
            var before = Engine.ActiveBehaviours(this);
            isActive = value;
            if (value)
                foreach (var b in Engine.ActiveBehaviours(this)) Engine.Enable(b);
            else
                foreach (var b in before) if (b.awoken) Engine.Call(b, "OnDisable");
        }

        /// <summary>
        /// Awake and OnEnable do not run here when a component is added; the next Engine.Step wakes
        /// it. Unity runs both inside AddComponent when the object is active, so fields set right
        /// after the call are in place before Awake here but not in Unity.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the plain Transform's place.
                var old = transform;
                t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
                t.children = old.children; foreach (var ch in t.children) ch.parentT = t;
                t.parentT = old.parentT;
                if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = t;
                components[0] = t;
                return t;
            }
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var list = new List<T>();
            Collect(transform, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, List<T> list) where T : class
        {
            if (!t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.components.OfType<T>());
            foreach (var c in t.children) Collect(c, list);
        }

        /// <summary>
        /// Messages here reach inactive objects and are dropped silently when nothing handles them;
        /// Unity sends none to inactive objects and by default logs an error when a message has no
        /// receiver.
        /// </summary>
        public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }
        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, new[] { value }); }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split('/');
                var root = Find(parts[0]);
                var t = root == null ? null : root.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
                return t == null ? null : t.gameObject;
            }
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        // Called on a copy made by Instantiate, to drop engine state that must not be shared.
        internal virtual void OnCloned() { }
        // Called once a frame on components of active objects, for engine-driven state.
        internal virtual void Tick() { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject == null || !gameObject.activeInHierarchy) return;
                if (value) Engine.Enable(this);
                else if (awoken) Engine.Call(this, "OnDisable");
            }
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal Coroutine waitFor;
        internal int lastFrame;
        internal bool done;

        // Runs the routine up to its next yield.
        internal void Advance()
        {
            lastFrame = Engine.frame;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { done = true; return; }
            var y = routine.Current;
            wait = y is WaitForSeconds w ? w.seconds : 0f;
            waitFor = y as Coroutine;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(co);
            co.Advance();
            return co;
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, left = time, rate = repeatRate });
        }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }

        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type argument is ignored here; Unity adds the required component when one carrying
        /// this attribute is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    /// <summary>The host's side of the stand-in: frames, scenes, and a fresh start for each test.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal class Invocation { public MonoBehaviour owner; public string method; public float left, rate; }
        internal static List<Invocation> invokes = new List<Invocation>();
        internal class TimedDestroy { public Object target; public float left; }
        internal static List<TimedDestroy> destroys = new List<TimedDestroy>();
        internal static int frame;
        internal static float realTime;
        static readonly Dictionary<int, Action> buildersByIndex = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> indexByName = new Dictionary<string, int>();
        internal static object pendingLevel;
        /// <summary>What the scripts threw since the last Reset; the engine logs it and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Registers the code that builds a scene, under the index and name that scripts load.</summary>
        public static void RegisterScene(int index, string name, Action build)
        {
            buildersByIndex[index] = build;
            indexByName[name] = index;
        }

        /// <summary>Clears every object, coroutine, timer, input, prefs and time: a fresh launch.</summary>
        public static void Reset(string prefsFile = null)
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); Errors.Clear();
            buildersByIndex.Clear(); indexByName.Clear(); pendingLevel = null;
            frame = 0; realTime = 0;
            Time.Reset(); Input.Reset(); Application.Reset();
            Random.InitState(0);
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Takes an object out of the scene to serve as a prefab: never messaged or found, only copied.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Loads a registered scene now, as the launch does for level 0.</summary>
        public static void LoadScene(object level)
        {
            pendingLevel = level;
            FinishLoad();
        }

        /// <summary>Plays one frame of the given length in real seconds.</summary>
        public static void Step(float seconds = 0.02f)
        {
            frame++;
            realTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Snapshot()) if (!b.awoken) Enable(b);
            foreach (var b in Snapshot())
                if (!b.started && b.enabled && Alive(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per Step here, even at time scale 0; Unity runs it
            // once per fixed timestep, so zero or several times a frame, and not at all while time
            // is stopped.
            ForEach("FixedUpdate");
            ForEach("Update");
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.lastFrame == frame) continue;
                if (!Alive(co.owner)) { co.done = true; continue; }
                if (co.waitFor != null) { if (!co.waitFor.done) continue; co.waitFor = null; }
                co.wait -= Time.deltaTime;
                if (co.wait <= 1e-5f) co.Advance();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (!Alive(inv.owner)) continue;
                inv.left -= Time.deltaTime;
                if (inv.left <= 1e-5f)
                {
                    inv.left += inv.rate;
                    Call(inv.owner, inv.method);
                }
            }
            ForEach("LateUpdate");
            foreach (var g in objects.ToList())
                if (g.activeInHierarchy)
                    foreach (var c in g.components.ToList()) c.Tick();
            foreach (var d in destroys.ToList())
            {
                d.left -= Time.deltaTime;
                if (d.left > 1e-5f) continue;
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            Input.EndFrame();
            if (pendingLevel != null) FinishLoad();
        }

        /// <summary>Steps frames until the given real seconds have passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += step) Step(step);
        }

        static void FinishLoad()
        {
            var level = pendingLevel;
            pendingLevel = null;
            foreach (var g in objects.ToList()) DestroyNow(g);
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            int index = level is string s ? (indexByName.TryGetValue(s, out var i) ? i : -1) : (int)level;
            Application.loadedLevel = index;
            Application.loadedLevelName = level is string n ? n : indexByName.FirstOrDefault(p => p.Value == index).Key;
            if (buildersByIndex.TryGetValue(index, out var build)) build();
        }

        internal static bool Alive(Behaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

        static List<Behaviour> Snapshot()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
        }

        internal static List<Behaviour> ActiveBehaviours(GameObject root)
        {
            var list = new List<Behaviour>();
            if (root.activeInHierarchy) Walk(root.transform, list);
            return list;
        }
        static void Walk(Transform t, List<Behaviour> list)
        {
            if (!t.gameObject.activeSelf) return;
            list.AddRange(t.gameObject.components.OfType<Behaviour>().Where(b => b.enabled));
            foreach (var c in t.children.ToList()) Walk(c, list);
        }

        static void ForEach(string message)
        {
            foreach (var b in Snapshot())
                if (b.started && b.enabled && Alive(b)) Call(b, message);
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.enabled) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            Call(b, "OnEnable");
        }

        internal static void Send(GameObject g, string method, object[] args)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled && !b.destroyed) Call(b, method, args);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Find(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return methods[(type, name, argc)] = m;
        }

        /// <summary>Runs a message on a behaviour, as a coroutine when it returns IEnumerator.</summary>
        internal static void Call(Behaviour b, string name, object[] args = null)
        {
            if (b.destroyed) return;
            var m = args != null ? Find(b.GetType(), name, 1) : null;
            if (m == null) { m = Find(b.GetType(), name, 0); args = null; }
            if (m == null) return;
            object result;
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            if (result is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
        }

        /// <summary>
        /// No OnDestroy is sent here; Unity sends it to destroyed behaviours whose objects had been
        /// active.
        /// </summary>
        internal static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject g)
            {
                foreach (var b in ActiveBehaviours(g)) if (b.awoken) Call(b, "OnDisable");
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.destroyed = true;
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (target is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && Alive(b)) Call(b, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else target.destroyed = true;
        }

        // Instantiate: copies the object with its children and its components' fields; references into
        // the original's own hierarchy point to the copy's parts.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            if (copy.activeInHierarchy) foreach (var b in ActiveBehaviours(copy)) Enable(b);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, isActive = original.isActive };
            map[original] = copy;
            var ot = original.transform;
            if (ot.GetType() != typeof(Transform)) copy.AddComponent(ot.GetType());
            var ct = copy.transform;
            CopyFields(ot, ct, map);
            ct.children = new List<Transform>();
            if (parent != null) { ct.parentT = parent; parent.children.Add(ct); }
            map[ot] = ct;
            foreach (var c in original.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in ot.children) CloneTree(child.gameObject, ct, map);
            return copy;
        }

        /// <summary>
        /// Every instance field is copied here, private and NonSerialized ones included; Unity's
        /// Instantiate copies only serialized fields and leaves the rest at their initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType == typeof(List<Transform>) || f.Name == "parentT") continue;
                    var v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        var na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
                        v = na;
                    }
                    f.SetValue(to, v);
                }
            if (from is Behaviour fb) { ((Behaviour)to).enabled = fb.enabled; ((Behaviour)to).awoken = false; ((Behaviour)to).started = false; }
            to.OnCloned();
        }
    }
}

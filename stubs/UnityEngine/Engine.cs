// Stand-in for the Unity engine: the player loop the host drives (Engine.step), object lifecycle
// (Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy by reflection), coroutines, Invoke,
// delayed Destroy, Instantiate's hierarchy clone, scenes built by host-registered builders, and trigger physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(float time, Object obj)> timedDestroy = new List<(float, Object)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Action> posted = new List<Action>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly List<(string name, LoadSceneMode mode)> pendingLoads = new List<(string, LoadSceneMode)>();
        static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int deferDepth, frame;
        static bool inFrame;
        static Action<float> tweens;
        internal static void tweensHook(Action<float> tick) { tweens += tick; }
        internal static readonly List<Scene> loadedScenes = new List<Scene>();

        /// <summary>Set by Application.Quit: the host ends.</summary>
        public static bool quit;

        // ---------------- host side ----------------
        public static void registerScene(string name, Action build) { sceneBuilders[name] = build; }
        public static void registerResource(string path, Object asset) { resources[path] = asset; }
        internal static Object resource(string path) { Object o; resources.TryGetValue(path, out o); return o; }

        /// <summary>Runs a builder as a scene load does: objects made inside get Awake/OnEnable only when it ends.</summary>
        public static void build(Action builder)
        {
            deferDepth++;
            try { builder(); }
            finally { deferDepth--; }
            if (deferDepth == 0) awakePending();
        }

        /// <summary>Host input (a click, a press) runs at the start of the next frame's Update, as the event system does.</summary>
        public static void post(Action a) { posted.Add(a); }

        /// <summary>Makes an object a prefab: kept out of the scene, never updated, only cloned by Instantiate.</summary>
        public static GameObject prefab(GameObject go)
        {
            markPrefab(go);
            return go;
        }
        static void markPrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            pendingAwake.RemoveAll(c => c.gameObject == go);
            foreach (Transform c in go.transform.children) markPrefab(c.gameObject);
        }

        /// <summary>Ends every object, scene, coroutine and Invoke (a fresh player, for tests).</summary>
        public static void reset()
        {
            foreach (GameObject g in objects.ToList()) if (g.transform.parent == null && !g.destroyed) destroyNow(g);
            objects.Clear(); pendingAwake.Clear(); pendingDestroy.Clear(); timedDestroy.Clear();
            routines.Clear(); invocations.Clear(); posted.Clear(); pendingLoads.Clear(); asyncLoads.Clear();
            touching.Clear(); loadedScenes.Clear(); quit = false;
            Scene.active = new Scene("") { isLoaded = true };
            Time.timeScale = 1;
        }

        /// <summary>One frame of dt seconds (scaled by Time.timeScale).</summary>
        public static void step(float dt)
        {
            inFrame = true;
            try
            {
                processLoads();
                frame++;
                Time.realtimeSinceStartup += dt;
                Time.deltaTime = dt * Time.timeScale;
                Time.time += Time.deltaTime;
                foreach (var b in behaviours()) if (b.isActiveAndEnabled && b.awoken && !b.started && live(b)) { b.started = true; call(b, "Start"); }
                flushDestroy();
                foreach (Action a in posted.ToList()) { posted.Remove(a); try { a(); } catch (Exception ex) { report(ex is TargetInvocationException t ? t.InnerException : ex); } }
                foreach (var b in behaviours()) if (b.started && b.isActiveAndEnabled && live(b)) call(b, "Update");
                flushDestroy();
                runInvokes();
                runCoroutines();
                foreach (var d in timedDestroy.Where(d => d.time <= Time.time).ToList()) { timedDestroy.Remove(d); if (d.obj != null) destroyNow(d.obj); }
                flushDestroy();
                tweens?.Invoke(Time.deltaTime);
                flushDestroy();
                // FixedUpdate is never called, and trigger messages come once per step after
                // Update, Invoke and coroutines, whereas Unity sends them from its fixed physics
                // steps before Update.
                runTriggers();
                flushDestroy();
                foreach (var b in behaviours()) if (b.started && b.isActiveAndEnabled && live(b)) call(b, "LateUpdate");
                flushDestroy();
            }
            finally
            {
                inFrame = false;
                Input.endFrame();
                PlayerPrefs.flush();
            }
        }

        // ---------------- lifecycle ----------------
        internal static IEnumerable<GameObject> liveObjects() => objects.Where(g => !g.destroyed).ToList();
        static List<MonoBehaviour> behaviours() => objects.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        static bool live(Component c) => !c.destroyed && !c.gameObject.destroyed;

        internal static void created(GameObject go) { objects.Add(go); }

        internal static void componentAdded(Component c)
        {
            if (c.gameObject.isPrefab) return;
            if (deferDepth > 0) { pendingAwake.Add(c); return; }
            if (c.gameObject.activeInHierarchy) wake(c);
        }

        static void awakePending()
        {
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (Component c in list) if (live(c) && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy) wake(c);
        }

        static void wake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (!b.awoken) { b.awoken = true; call(b, "Awake"); }
            if (b.enabledFlag && !b.onEnableCalled && live(b) && b.gameObject.activeInHierarchy) { b.onEnableCalled = true; call(b, "OnEnable"); }
        }

        static void sleep(MonoBehaviour b)
        {
            if (b.onEnableCalled) { b.onEnableCalled = false; call(b, "OnDisable"); }
        }

        internal static void activationChanged(GameObject go, bool nowActive)
        {
            if (go.isPrefab) return;
            var subtree = go.GetComponentsInChildren<MonoBehaviour>(true).Where(b => b.gameObject.activeInHierarchy == nowActive).ToList();
            if (nowActive) { if (deferDepth == 0) foreach (var b in subtree) wake(b); }
            else foreach (var b in subtree) { sleep(b); stopCoroutines(b, r => true); }
        }

        internal static void enabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour m) || b.gameObject == null || b.gameObject.isPrefab || !b.gameObject.activeInHierarchy) return;
            if (b.enabledFlag) { if (deferDepth == 0) wake(m); } else sleep(m);
        }

        // ---------------- destroy ----------------
        internal static void destroyLater(Object o)
        {
            // Between steps, as when host code calls build, Destroy takes effect at once, whereas
            // Unity always defers it until the end of the current frame.
            if (inFrame) { if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o); }
            else destroyNow(o);
        }
        internal static void destroyAfter(Object o, float t) { timedDestroy.Add((Time.time + t, o)); }
        static void flushDestroy()
        {
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (o != null) destroyNow(o);
            }
        }

        internal static void destroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Transform t) o = t.gameObject;
            if (o is GameObject go)
            {
                foreach (Transform c in go.transform.children.ToList()) destroyNow(c.gameObject);
                foreach (Component c in go.components.ToList()) destroyComponent(c);
                go.transform.parentT?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                destroyComponent(c);
                c.gameObject?.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void destroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.gameObject != null && !b.gameObject.isPrefab)
                {
                    sleep(b);
                    if (b.awoken) call(b, "OnDestroy");
                }
                stopCoroutines(b, r => true);
                invocations.RemoveAll(i => i.owner == b);
            }
            c.destroyed = true;
        }

        // ---------------- Instantiate ----------------
        internal static Object clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Unity's Instantiate copies any Object, such as a ScriptableObject or a material;
            // here anything that is neither a GameObject nor a Component comes back as the same
            // instance.
            if (source == null) return original;
            var map = new Dictionary<object, object>();
            GameObject copy;
            deferDepth++;
            try
            {
                copy = cloneTree(source, map);
                foreach (var pair in map.ToList()) if (pair.Key is Component from) copyFields(from, (Component)pair.Value, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                else if (source.transform.parent != null) { copy.transform.localPosition = source.transform.position; copy.transform.localRotation = source.transform.rotation; }
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { deferDepth--; }
            if (deferDepth == 0) awakePending();
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject cloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.attach(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = cloneTree(child.gameObject, map);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            foreach (Component c in go.components) if (!(c is Transform)) componentAdded(c);
            return go;
        }

        static readonly string[] structural = { "parentT", "children", "awoken", "started", "onEnableCalled", "destroyed", "<gameObject>k__BackingField", "_name" };
        static void copyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (structural.Contains(f.Name) || f.IsInitOnly || f.IsNotSerialized) continue;
                    bool serialized = engineType || t.Assembly == typeof(Engine).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized) continue;
                    // A public or SerializeField field of a type Unity doesn't serialize, such as
                    // a Dictionary, a delegate or a class without Serializable, is still copied
                    // here by reference, so clone and original share one object. Unity leaves such
                    // a field at whatever the clone's own initializer set.
                    f.SetValue(to, mapValue(f.GetValue(from), map));
                }
        }

        static object mapValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object) { object m; return map.TryGetValue(v, out m) ? m : v; }
            if (v is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(mapValue(a.GetValue(i), map), i);
                return n;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) n.Add(mapValue(e, map));
                return n;
            }
            if (t.IsClass && t.IsSerializable && !(v is string) && t.Assembly != typeof(object).Assembly && !(v is Delegate))
            {
                object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) f.SetValue(n, mapValue(f.GetValue(v), map));
                return n;
            }
            return v;
        }

        // ---------------- messages ----------------
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo method(Type type, string name, int args)
        {
            var key = (type, name, args);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[key] = m;
        }

        /// <summary>Calls a message by name (private too), as Unity does; exceptions are printed and the frame goes on.</summary>
        public static bool call(object target, string name, params object[] args)
        {
            MethodInfo m = method(target.GetType(), name, args.Length);
            if (m == null && args.Length == 1) { m = method(target.GetType(), name, 0); args = new object[0]; }
            if (m == null) return false;
            try
            {
                object r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour b) startCoroutine(b, e);
            }
            catch (TargetInvocationException ex) { report(ex.InnerException); }
            catch (ArgumentException ex) { report(ex); }
            return true;
        }

        public static void report(Exception ex)
        {
            string where = ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Debug.LogError(ex.GetType().Name + ": " + ex.Message + (where != null ? "\n  " + where : ""));
        }

        // ---------------- coroutines and Invoke ----------------
        internal class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float until;
            public int startFrame;
            public Coroutine handle = new Coroutine();
        }

        internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            if (e == null) return null;
            var r = new Routine { owner = owner, startFrame = frame };
            r.stack.Push(e);
            advance(r);
            if (!r.handle.done) routines.Add(r);
            return r.handle;
        }

        internal static void stopCoroutines(MonoBehaviour owner, Func<Routine, bool> which)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner && which(r)).ToList()) { r.handle.done = true; routines.Remove(r); }
        }

        static void advance(Routine r)
        {
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { report(ex); r.handle.done = true; return; }
                if (!more)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) { r.handle.done = true; return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(cur is CustomYieldInstruction)) { r.stack.Push(nested); continue; }
                r.wait = cur;
                if (cur is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
        }

        static bool ready(Routine r)
        {
            switch (r.wait)
            {
                case WaitForSeconds _: return Time.time >= r.until - 1e-5f;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        static void runCoroutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (r.handle.done || r.startFrame == frame) continue;
                if (r.owner.destroyed || (r.owner.gameObject != null && r.owner.gameObject.destroyed)) { r.handle.done = true; continue; }
                if (ready(r)) advance(r);
            }
            routines.RemoveAll(r => r.handle.done);
        }

        class Invocation { public MonoBehaviour owner; public string name; public float time, rate; }

        internal static void invoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invocations.Add(new Invocation { owner = owner, name = name, time = Time.time + time, rate = rate });
        }
        internal static void cancelInvoke(MonoBehaviour owner, string name) { invocations.RemoveAll(i => i.owner == owner && (name == null || i.name == name)); }

        static void runInvokes()
        {
            foreach (Invocation i in invocations.Where(i => i.time <= Time.time + 1e-5f).ToList())
            {
                if (!invocations.Contains(i)) continue;
                if (i.rate > 0) i.time += i.rate; else invocations.Remove(i);
                if (i.owner.destroyed) { invocations.Remove(i); continue; }
                if (!call(i.owner, i.name)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
            }
        }

        // ---------------- scenes ----------------
        internal static void requestLoad(string name, LoadSceneMode mode) { pendingLoads.Add((name, mode)); }
        internal static AsyncOperation requestLoadAsync(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation { sceneName = name, mode = mode };
            asyncLoads.Add(op);
            return op;
        }

        static void processLoads()
        {
            foreach (var op in asyncLoads.ToList())
            {
                // Progress here climbs a fixed 0.3 per step up to 0.9, rather than following real
                // loading work as in Unity. Starting from 0 with activation allowed, a load
                // finishes on its third step (0.3, 0.6, 0.9), and its builder runs at that step's
                // start.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    asyncLoads.Remove(op);
                    loadNow(op.sceneName, op.mode);
                    op.progress = 1; op.isDone = true;
                }
            }
            var loads = pendingLoads.ToList();
            pendingLoads.Clear();
            foreach (var l in loads) loadNow(l.name, l.mode);
        }

        /// <summary>Loads a scene at once: a single load ends every object not kept by DontDestroyOnLoad, then the host's builder runs.</summary>
        public static void loadNow(string name, LoadSceneMode mode)
        {
            Action builder;
            if (!sceneBuilders.TryGetValue(name, out builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject g in objects.ToList())
                    if (!g.destroyed && g.transform.parent == null && g.sceneOf != Scene.dontDestroy) destroyNow(g);
                loadedScenes.Clear();
            }
            Scene scene = new Scene(name);
            Scene before = Scene.active;
            Scene.active = scene;
            loadedScenes.Add(scene);
            Debug.Log("[scene] " + name + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
            build(builder);
            scene.isLoaded = true;
            if (mode == LoadSceneMode.Additive && before != null && before.isLoaded) Scene.active = before;
        }

        // ---------------- physics ----------------
        static void runTriggers()
        {
            var cols = colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Any overlapping pair with a trigger on either side gets messages here,
                    // whereas Unity also needs a Rigidbody or CharacterController on at least one
                    // side. Overlap is tested only on axis-aligned bounds, so a rotated box
                    // reaches further than its real shape.
                    if (!(a.isTrigger || b.isTrigger) || related(a.transform, b.transform) || !a.bounds.Intersects(b.bounds)) continue;
                    var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    now.Add(key);
                }
            foreach (var p in now)
                if (p.Item1 && p.Item2 && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)
                    tell(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in touching) if (!now.Contains(p) && p.Item1 && p.Item2) tell(p, "OnTriggerExit");
            touching = now;
        }
        static bool related(Transform a, Transform b) => a.IsChildOf(b) || b.IsChildOf(a);
        static void tell((Collider, Collider) p, string message)
        {
            send(p.Item1, p.Item2, message);
            if (p.Item1 && p.Item2) send(p.Item2, p.Item1, message);
        }
        static void send(Collider self, Collider other, string message)
        {
            var targets = new List<GameObject> { self.gameObject };
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (GameObject g in targets)
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (b.isActiveAndEnabled && live(b)) call(b, message, other);
        }

        internal static List<Collider> colliders() => objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
    }
}

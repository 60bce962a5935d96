// Stand-in for Unity's player loop: object lists, MonoBehaviour lifecycle, coroutines, Invoke timers, destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class Timer { internal MonoBehaviour owner; internal string method; internal float time, repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static int batch, assetDepth;
        internal static bool inEndOfFrame;
        internal static string pendingScene;
        internal static AsyncOperation pendingOperation;

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // ---- reflection helpers ----

        internal static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));

        // The most derived method of that name taking no parameters or one (when arg1 is true).
        static MethodInfo Method(Type type, string name, bool arg1)
        {
            var key = (type, name, arg1);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg1 ? 1 : 0));
            return methodCache[key] = m;
        }

        // Calls a game method the way Unity does: an exception is logged and the frame goes on.
        internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { EngineHost.Report(e.InnerException ?? e); }
            catch (ArgumentException e) { EngineHost.Report(e); }
            return null;
        }
        internal static object Call(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name, false);
            return m == null ? null : Call(b, m, null);
        }
        internal static object CallByName(MonoBehaviour b, string name, object arg)
        {
            var m = (arg != null ? Method(b.GetType(), name, true) : null) ?? Method(b.GetType(), name, false) ?? Method(b.GetType(), name, true);
            if (m == null) { Debug.LogError(b.GetType().Name + " has no method " + name); return null; }
            return Call(b, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool found = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                var m = (arg != null ? Method(b.GetType(), name, true) : null) ?? Method(b.GetType(), name, false) ?? Method(b.GetType(), name, true);
                if (m == null) continue;
                found = true;
                var ps = m.GetParameters();
                Call(b, m, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            return found;
        }

        // Fields a scene or prefab would hold: public or [SerializeField], not static, readonly, [NonSerialized] or a delegate.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                list.AddRange(t.GetFields(AnyInstance | BindingFlags.DeclaredOnly).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                    && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
            return fieldCache[type] = list.ToArray();
        }

        // Built-in components keep all their state when copied (their fields are the engine's).
        internal static FieldInfo[] CopiedFields(Type type)
        {
            if (type.Assembly != typeof(Engine).Assembly) return SerializedFields(type);
            var list = new List<FieldInfo>();
            for (var t = type; t != typeof(Component); t = t.BaseType) list.AddRange(t.GetFields(AnyInstance | BindingFlags.DeclaredOnly));
            return list.ToArray();
        }

        // ---- components and lifecycle ----

        internal static Component AddComponent(GameObject go, Type type, HashSet<Type> chain)
        {
            if (type == typeof(Transform)) return go.transform;
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("AddComponent: " + type + " is not a concrete component");
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in r.types) if (go.GetComponent(t) == null) AddComponent(go, t, chain);
            var c = (Component)Activator.CreateInstance(type, true);
            go.Attach(c);
            chain.Add(type);
            // Unlike Unity's AddComponent, each serialized field still null that holds a
            // GameObject or a concrete component type gets a new child object named after the
            // field, with that component added, in place of a reference a scene or prefab would
            // set. The chain set holds the types being built further up the call, so a type with a
            // field of its own type, or of one that holds it back, is skipped rather than built
            // without end.
            foreach (var f in SerializedFields(type))
            {
                // [HideInInspector] fields are set by code, not by a scene: they stay null.
                if (f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector), false)) continue;
                var ft = f.FieldType;
                bool isGo = ft == typeof(GameObject);
                if (!isGo && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract || chain.Contains(ft))) continue;
                var child = new GameObject(f.Name);
                child.transform.Attach(go.transform);
                f.SetValue(c, isGo ? child : (object)AddComponent(child, ft, chain));
            }
            chain.Remove(type);
            EngineHost.Setup?.Invoke(c);
            if (c is MonoBehaviour mb && go.inScene) pendingAwake.Add(mb);
            return c;
        }

        internal static void EndBatch()
        {
            if (--batch > 0) return;
            while (pendingAwake.Count > 0)
            {
                var list = pendingAwake.ToList();
                pendingAwake.Clear();
                foreach (var b in list) Activate(b);
            }
        }

        // Awake (once), then OnEnable, for a behaviour whose object is active in the hierarchy.
        static void Activate(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; behaviours.Add(b); Call(b, "Awake"); }
            if (b.destroyed || !b.enabledFlag || b.live || !b.gameObject.activeInHierarchy) return;
            b.live = true;
            if (!b.started && !b.startQueued) { b.startQueued = true; pendingStart.Add(b); }
            Call(b, "OnEnable");
        }

        static void Deactivate(MonoBehaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (!b.gameObject.inScene) return;
            if (b.enabledFlag) { batch++; pendingAwake.Add(b); EndBatch(); }
            else Deactivate(b);
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (!go.inScene) return;
            var subtree = Subtree(go, true).ToList();
            if (nowActive)
            {
                batch++;
                foreach (var g in subtree) pendingAwake.AddRange(g.components.OfType<MonoBehaviour>());
                EndBatch();
                return;
            }
            foreach (var g in subtree)
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    foreach (var c in coroutines) if (c.owner == (object)b) c.done = true;
                    Deactivate(b);
                }
        }

        // The object and its descendants, parents first; inactive branches only when asked.
        internal static IEnumerable<GameObject> Subtree(GameObject go, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) yield break;
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var g in Subtree(child.gameObject, includeInactive)) yield return g;
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = Subtree(go, true).ToList();
                foreach (var g in all) foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Deactivate(b);
                foreach (var g in all)
                {
                    foreach (var c in g.components.ToList()) DestroyComponent(c);
                    g.destroyed = true;
                }
                go.transform.Detach();
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of " + c.name); return; }
                if (c.go == null) { c.destroyed = true; return; }  // made with new: no object behind it
                if (c is MonoBehaviour b) Deactivate(b);
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                invokes.RemoveAll(t => t.owner == (object)b);
                foreach (var co in coroutines) if (co.owner == (object)b) co.done = true;
                if (b.awoken) Call(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine Finished() => new Coroutine { done = true };

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return Finished();
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more = false;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { EngineHost.Report(e); }
            if (!more) { co.done = true; return; }
            co.wait = co.routine.Current;
            co.waitFrame = Time.frameCount;
            co.waitInEndOfFrame = inEndOfFrame;
            if (co.wait is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return endOfFrame && !(co.waitInEndOfFrame && co.waitFrame == Time.frameCount);
                case Coroutine c: return c.done;
                case WWW w: return w.isDone;
                case AsyncOperation a: return a.isDone;
                case WaitForSeconds _: return !endOfFrame && co.waitFrame < Time.frameCount && Time.time >= co.waitUntil;
                default: return !endOfFrame && co.waitFrame < Time.frameCount;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
                if (!co.done && !co.owner.destroyed && Ready(co, endOfFrame)) Step(co);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
        }

        // ---- the frame ----

        internal static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            while (pendingStart.Count > 0)
            {
                var list = pendingStart.ToList();
                pendingStart.Clear();
                foreach (var b in list)
                {
                    b.startQueued = false;
                    if (b.destroyed || !b.live || b.started) continue;
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) StartCoroutine(b, routine, null);
                }
            }
            behaviours.RemoveAll(b => b.destroyed);
            // Apart from Start, this loop calls only Update and LateUpdate on live, started
            // behaviours; FixedUpdate and OnGUI are never called here, unlike Unity's player loop,
            // which calls them as well.
            foreach (var b in behaviours.ToList()) if (b.live && b.started && !b.destroyed) Call(b, "Update");
            RunCoroutines(false);
            foreach (var t in invokes.ToList())
            {
                if (Time.time < t.time || !invokes.Contains(t)) continue;
                if (t.repeat > 0) t.time += t.repeat; else invokes.Remove(t);
                if (!t.owner.destroyed) CallByName(t.owner, t.method, null);
            }
            foreach (var b in behaviours.ToList()) if (b.live && b.started && !b.destroyed) Call(b, "LateUpdate");
            inEndOfFrame = true;
            RunCoroutines(true);
            inEndOfFrame = false;
            foreach (var d in destroyQueue.ToList())
                if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null) LoadScene();
            Input.EndFrame();
        }

        // Destroys every scene object not marked DontDestroyOnLoad and builds the named scene through the host.
        internal static void LoadScene()
        {
            string name = pendingScene;
            var op = pendingOperation;
            pendingScene = null; pendingOperation = null;
            var build = EngineHost.FindScene?.Invoke(name);
            if (build == null)
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var go in objects.ToList()) if (go.transform.parentT == null && !go.dontDestroy) DestroyNow(go);
            destroyQueue.RemoveAll(d => d.Key.destroyed);
            objects.RemoveAll(g => g.destroyed);
            Application.loadedLevelName = name;
            batch++;
            try { build(); }
            catch (Exception e) { EngineHost.Report(e); }
            finally { EndBatch(); }
            // The host builds the whole scene within this frame, so a waiting load operation is
            // done at once, unlike Unity, where an asynchronous load runs over later frames.
            if (op != null) op.isDone = true;
        }
    }
}

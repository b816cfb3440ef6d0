// Stand-in for the Unity engine's player loop: messages found by name (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy, the trigger messages), coroutines on scaled game time,
// Instantiate and Destroy, scenes loaded by name, and the frames that the start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal static double gameTime;
        internal static int frameCount;
        internal static bool loading;
        static List<Routine> routines = new List<Routine>();
        static List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string nextScene;
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Routine { public MonoBehaviour owner; public IEnumerator it; public double until; public int frame; }

        public static string SceneName { get; private set; }
        public static int SceneLoads { get; private set; }

        // Forgets every object, routine and scene; the start calls it before a boot.
        public static void Reset()
        {
            foreach (var go in all) go.destroyed = true;
            all.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear(); Physics2D.pairs.Clear();
            gameTime = 0; frameCount = 0; nextScene = null; Time.timeScale = 1; Application.quitting = false;
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // Builds the named scene: every object that DontDestroyOnLoad did not keep goes first.
        public static void Load(string name)
        {
            Physics2D.pairs.Clear();
            foreach (var go in all.Where(g => g.transform.parent == null && !g.kept && !g.prefab).ToList()) DestroyNow(go);
            SceneName = name;
            SceneLoads++;
            var first = all.Count;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (var go in all.Skip(first).Where(g => g.transform.parent == null).ToList()) Wake(go, false);
        }

        internal static void RequestScene(string name) { nextScene = name; }

        public static IEnumerable<GameObject> Live { get { return all.Where(g => g.live); } }

        // One frame of 0.02 s.
        public static void Frame()
        {
            frameCount++;
            // Each frame is a fixed 0.02 s times Time.timeScale, where Unity's deltaTime follows
            // the real frame time. At timeScale 0.5, for example, gameTime grows 0.01 a frame, so
            // a WaitForSeconds(1) coroutine resumes after 100 frames; at timeScale 0 it never
            // resumes, as in Unity.
            Time.deltaTime = 0.02f * Time.timeScale;
            gameTime += Time.deltaTime;
            foreach (var mb in Behaviours())
            {
                if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.started) { mb.started = true; Send(mb, "Start"); }
            }
            foreach (var mb in Behaviours())
                if (!mb.destroyed && mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update");
            for (int i = 0; i < routines.Count; i++)
            {
                var r = routines[i];
                if (r.it == null || r.frame >= frameCount || gameTime < r.until - 1e-6) continue;
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) { r.it = null; continue; }
                Step(r);
            }
            routines.RemoveAll(r => r.it == null);
            foreach (var go in Live.ToList())
                go.GetComponent<Animator>()?.Tick(Time.deltaTime);
            // What the trigger messages destroy goes at the end of the same frame.
            DestroyDue();
            // Physics and trigger messages run here after Update, coroutines and animation events,
            // while Unity steps physics and sends trigger messages before Update in a frame, so
            // Update sees a trigger's effects only on the next frame.
            Physics2D.Step(Time.deltaTime);
            DestroyDue();
            if (nextScene != null) { var name = nextScene; nextScene = null; Load(name); }
        }

        static void DestroyDue()
        {
            foreach (var d in doomed.Where(d => gameTime >= d.due - 1e-6).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.it.MoveNext()) { r.it = null; return; }
                r.frame = frameCount;
                r.until = gameTime + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
            }
            catch (Exception e) { r.it = null; Report(e); }
        }

        // Calls the message on the behaviour when its type (or a base type) declares it.
        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var key = (mb.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        // An exception is printed and the game goes on, as in Unity.
        public static void Report(Exception e)
        {
            // Only the first stack frame is printed, where Unity's console keeps the whole trace.
            var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + at);
        }

        // Awake (and OnEnable) for the behaviours of an active, live object and its children.
        internal static void Wake(GameObject go, bool enabling)
        {
            if (loading || !go.live || !go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); if (mb.enabled) Send(mb, "OnEnable"); }
                else if (enabling && mb.enabled) Send(mb, "OnEnable");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject, enabling);
        }

        internal static void Sleep(GameObject go)
        {
            if (!go.live) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().Where(m => m.awoken && m.enabled).ToList()) Send(mb, "OnDisable");
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Sleep(child.gameObject);
        }

        internal static void Keep(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null)) doomed.Add((obj, gameTime + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                Physics2D.Leave(go);
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyNow(c);
                go.destroyed = true;
                go.transform.parentT?.children.Remove(go.transform);
                all.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken && c.gameObject.live) Send(mb, "OnDestroy");
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // Copies an object with its children and components; references inside the copy point at
        // the copied parts. A copy is live when its parent is (or when it has none).
        internal static Object Clone(Object original, Vector3? position, Transform parent)
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return (Object)Copy(original);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().ToList()) Remap(c, map);
            copy.transform.parentT = null;
            if (parent != null) { copy.transform.parentT = parent; parent.children.Add(copy.transform); }
            if (position.HasValue) copy.transform.position = position.Value;
            Wake(copy, false);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var dst = (GameObject)Copy(src);
            dst.prefab = dst.kept = false;
            dst.components = new List<Component>();
            map[src] = dst;
            all.Add(dst);
            foreach (var c in src.components.Where(c => !c.destroyed))
            {
                var cc = (Component)Copy(c);
                cc.gameObject = dst;
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
                dst.components.Add(cc);
                map[c] = cc;
            }
            var t = dst.transform;
            t.children = new List<Transform>();
            foreach (var child in src.transform.children)
            {
                var cg = CopyTree(child.gameObject, map);
                cg.transform.parentT = t;
                t.children.Add(cg.transform);
            }
            return dst;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object Copy(object o) { return memberwise.Invoke(o, null); }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "gameObject" || f.Name == "children" || f.Name == "parentT") continue;
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                    else if (v is Array a && !(v is string))
                    {
                        var na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType)
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                        f.SetValue(c, nl);
                    }
                }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

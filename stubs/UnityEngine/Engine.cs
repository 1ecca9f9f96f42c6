// Stand-in for the Unity engine, written for this project to run headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The stand-in's scene, frame loop, coroutines and placeholders for absent assets.</summary>
    internal static class Engine
    {
        internal const float step = 1f / 30f;
        const BindingFlags DeclaredMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<GameObject> s_destroyQueue = new List<GameObject>();
        static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static int s_assemblyCount;
        static string s_pendingScene;
        static bool s_inFrame;
        static int s_fillBudget;
        /// <summary>While above 0, objects are being built and get no life-cycle calls yet.</summary>
        internal static int building;

        // ---- frame ----

        internal static void frame()
        {
            if (s_inFrame) throw new InvalidOperationException("StandIn.frame() called during a frame");
            s_inFrame = true;
            try
            {
                Time.advance();
                Input.beginFrame();
                behaviours.RemoveAll(b => b.m_destroyed);
                MonoBehaviour[] snapshot = behaviours.ToArray();
                foreach (MonoBehaviour b in snapshot)
                    if (!b.m_destroyed && !b.m_started && b.m_on) { b.m_started = true; b.invoke("Start"); }
                foreach (MonoBehaviour b in snapshot)
                    if (!b.m_destroyed && b.m_started && b.m_on) b.invoke("Update");
                runCoroutines();
                endOfFrame();
            }
            finally
            {
                s_inFrame = false;
                Input.endFrame();
            }
        }

        static void endOfFrame()
        {
            while (s_destroyQueue.Count > 0 || s_pendingScene != null)
            {
                while (s_destroyQueue.Count > 0)
                {
                    GameObject[] list = s_destroyQueue.ToArray();
                    s_destroyQueue.Clear();
                    foreach (GameObject go in list) if (!go.m_destroyed) destroyTree(go);
                }
                if (s_pendingScene != null)
                {
                    string scene = s_pendingScene;
                    s_pendingScene = null;
                    loadSceneNow(scene);
                }
            }
        }

        /// <summary>Destroys every object without callbacks and forgets all state.</summary>
        internal static void reset()
        {
            var all = new List<GameObject>();
            foreach (GameObject g in roots) collectTree(g, all);
            foreach (Object o in s_assets.Values)
            {
                GameObject g = o as GameObject;
                if (g != null) collectTree(g, all); else o.m_destroyed = true;
            }
            foreach (GameObject g in all)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components) c.m_destroyed = true;
            }
            roots.Clear(); behaviours.Clear(); s_coroutines.Clear(); s_destroyQueue.Clear(); s_assets.Clear();
            s_pendingScene = null;
            s_inFrame = false;
            building = 0;
        }

        // ---- life cycle ----

        /// <summary>Brings every behaviour under go up to date with its active and enabled state.</summary>
        internal static void refresh(GameObject go)
        {
            if (building > 0 || go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) mb.refreshState();
            }
            foreach (Transform t in go.transform.m_children.ToArray()) refresh(t.m_gameObject);
        }

        /// <summary>The most derived parameterless instance method of that name, private ones included.</summary>
        internal static MethodInfo lifeCycleMethod(Type type, string name)
        {
            var key = (type, name);
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(DeclaredMembers))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) { found = m; break; }
            return s_methods[key] = found;
        }

        internal static void destroyLater(GameObject go)
        {
            if (!s_destroyQueue.Contains(go)) s_destroyQueue.Add(go);
        }

        static void destroyTree(GameObject go)
        {
            var all = new List<GameObject>();
            collectTree(go, all);
            var mbs = new List<MonoBehaviour>();
            foreach (GameObject g in all)
                foreach (Component c in g.m_components) if (c is MonoBehaviour) mbs.Add((MonoBehaviour)c);
            foreach (MonoBehaviour mb in mbs)
            {
                if (mb.m_on) { mb.m_on = false; mb.invoke("OnDisable"); }
                stopCoroutines(mb);
            }
            foreach (MonoBehaviour mb in mbs) if (mb.m_awoken && !mb.m_destroyed) mb.invoke("OnDestroy");
            foreach (GameObject g in all)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components) c.m_destroyed = true;
            }
            Transform p = go.transform.m_parent;
            if (ReferenceEquals(p, null)) roots.Remove(go); else p.m_children.Remove(go.transform);
        }

        static void collectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform t in go.transform.m_children) collectTree(t.m_gameObject, all);
        }

        // ---- coroutines ----

        internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.m_destroyed || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            s_coroutines.Add(co);
            stepCoroutine(co);
            return co;
        }

        internal static void stopCoroutine(Coroutine co)
        {
            co.m_done = true;
            s_coroutines.Remove(co);
        }

        internal static void stopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
                if (ReferenceEquals(co.m_owner, owner)) stopCoroutine(co);
        }

        static void stepCoroutine(Coroutine co)
        {
            while (!co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); stopCoroutine(co); return; }
                if (co.m_done) return;
                if (!more)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { stopCoroutine(co); return; }
                    continue;
                }
                object y = top.Current;
                co.m_waitFrame = Time.s_frameCount;
                IEnumerator nested = y as IEnumerator;
                WaitForSeconds seconds = y as WaitForSeconds;
                WaitForSecondsRealtime realtime = y as WaitForSecondsRealtime;
                if (nested != null) { co.m_stack.Push(nested); continue; }
                if (seconds != null) { co.m_wait = Coroutine.Wait.Scaled; co.m_waitUntil = Time.s_time + seconds.m_seconds; }
                else if (realtime != null) { co.m_wait = Coroutine.Wait.Unscaled; co.m_waitUntil = Time.s_unscaledTime + realtime.m_seconds; }
                else co.m_wait = Coroutine.Wait.Frame;
                return;
            }
        }

        static bool ready(Coroutine co)
        {
            const double eps = 1e-6;
            if (Time.s_frameCount <= co.m_waitFrame) return false;
            switch (co.m_wait)
            {
                case Coroutine.Wait.Scaled: return Time.s_time + eps >= co.m_waitUntil;
                case Coroutine.Wait.Unscaled: return Time.s_unscaledTime + eps >= co.m_waitUntil;
                default: return true;
            }
        }

        static void runCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed || !co.m_owner.m_gameObject.activeInHierarchy) stopCoroutine(co);
                else if (ready(co)) stepCoroutine(co);
            }
        }

        // ---- components and queries ----

        internal static bool canAdd(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)
                && !typeof(Transform).IsAssignableFrom(t);
        }

        /// <summary>Creates the component; on a placeholder object its serialized references are filled.</summary>
        internal static Component addComponent(GameObject go, Type type, int depth, HashSet<Type> path)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = go;
            go.m_components.Add(c);
            if (go.m_placeholder)
            {
                if (path == null) { path = new HashSet<Type>(); s_fillBudget = 2000; }
                fill(c, depth, path);
            }
            return c;
        }

        internal static void collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (go.m_destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && c is T) result.Add((T)(object)c);
            foreach (Transform t in go.transform.m_children) collect(t.m_gameObject, includeInactive, result);
        }

        internal static Object find(Type type)
        {
            foreach (GameObject root in roots.ToArray())
            {
                Object o = findIn(root, type);
                if (!ReferenceEquals(o, null)) return o;
            }
            return null;
        }

        static Object findIn(GameObject go, Type type)
        {
            if (go.m_destroyed || !go.activeInHierarchy) return null;
            foreach (Component c in go.m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            foreach (Transform t in go.transform.m_children)
            {
                Object o = findIn(t.m_gameObject, type);
                if (!ReferenceEquals(o, null)) return o;
            }
            return null;
        }

        // ---- instantiate ----

        internal static GameObject instantiate(GameObject src, Transform parent)
        {
            if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone;
            building++;
            try
            {
                clone = cloneTree(src, map);
                clone.name = src.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                    if (pair.Key is Component && !(pair.Key is Transform)) copyFields((Component)pair.Key, (Component)pair.Value, map);
                clone.transform.SetParent(parent, false);
            }
            finally { building--; }
            refresh(clone);
            return clone;
        }

        static GameObject cloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name);
            g.m_active = src.m_active;
            g.tag = src.tag;
            g.m_placeholder = src.m_placeholder;
            map[src] = g;
            map[src.transform] = g.transform;
            var st = (RectTransform)src.transform;
            var dt = (RectTransform)g.transform;
            dt.localPosition = st.localPosition; dt.localScale = st.localScale; dt.rotation = st.rotation; dt.sizeDelta = st.sizeDelta;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_gameObject = g;
                g.m_components.Add(n);
                map[c] = n;
            }
            foreach (Transform t in src.transform.m_children)
                cloneTree(t.m_gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        /// <summary>Copies serialized fields (all fields of engine components), mapping references into the clone.</summary>
        static void copyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            Behaviour sb = src as Behaviour;
            if (sb != null) ((Behaviour)dst).m_enabled = sb.m_enabled;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(DeclaredMembers))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    // Public fields marked NonSerialized are copied here too, whereas Unity leaves
                    // them at their initial values in a clone.
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, mapValue(f.GetValue(src), map));
                }
            }
        }

        static object mapValue(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in (IList)v) n.Add(mapValue(e, map));
                return n;
            }
            // Other values, such as arrays and plain class objects, are shared by reference with
            // the source object. Unity's Instantiate deep-copies serializable values instead.
            return v;
        }

        // ---- placeholders ----

        /// <summary>A placeholder object holding a component of the given type (if any), filled.</summary>
        internal static GameObject makePlaceholder(string name, Type componentType, bool asset)
        {
            GameObject go;
            building++;
            try
            {
                go = new GameObject(name, asset);
                go.m_placeholder = true;
                if (componentType != null) addComponent(go, componentType, 0, null);
            }
            finally { building--; }
            refresh(go);
            return go;
        }

        static bool isReference(Type t) { return typeof(Object).IsAssignableFrom(t); }

        /// <summary>
        /// Fills the [SerializeField] or public Object fields (and Lists of them, 5 entries) of
        /// the component and its base classes, outside the engine, with fresh placeholders.
        /// </summary>
        static void fill(Component c, int depth, HashSet<Type> path)
        {
            Type type = c.GetType();
            // Nesting stops at depth 8, so references deeper than that stay null, unlike a Unity
            // prefab, which keeps whatever was assigned.
            if (depth >= 8 || !path.Add(type)) return;
            try
            {
                for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(DeclaredMembers))
                    {
                        if (f.IsInitOnly || f.IsLiteral) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                        Type ft = f.FieldType;
                        if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && isReference(ft.GetGenericArguments()[0]))
                        {
                            var list = (IList)Activator.CreateInstance(ft);
                            // Each list of references gets exactly five placeholder entries, where
                            // a Unity prefab holds whatever entries were assigned to it.
                            for (int i = 0; i < 5; i++) list.Add(make(ft.GetGenericArguments()[0], f.Name, c.m_gameObject, depth, path));
                            f.SetValue(c, list);
                        }
                        else if (isReference(ft)) f.SetValue(c, make(ft, f.Name, c.m_gameObject, depth, path));
                    }
            }
            finally { path.Remove(type); }
        }

        static Object make(Type ft, string name, GameObject parent, int depth, HashSet<Type> path)
        {
            bool component = typeof(Component).IsAssignableFrom(ft);
            if (ft == typeof(GameObject) || component)
            {
                bool transform = typeof(Transform).IsAssignableFrom(ft);
                // A component type that cannot be added, or one already being filled higher up,
                // stays null. So does any reference beyond the 2000 objects that one top-level
                // fill may make (see the budget set in addComponent).
                if (component && !transform && (!canAdd(ft) || path.Contains(ft))) return null;
                if (s_fillBudget-- <= 0) return null;
                var go = new GameObject(name);
                go.m_placeholder = true;
                go.transform.SetParent(parent.transform, false);
                if (ft == typeof(GameObject)) return go;
                if (transform) return go.transform;
                return addComponent(go, ft, depth + 1, path);
            }
            // An asset type with no public parameterless constructor stays null.
            if (ft.GetConstructor(Type.EmptyTypes) == null) return null;
            var asset = (Object)Activator.CreateInstance(ft);
            asset.name = name;
            return asset;
        }

        /// <summary>A non-abstract MonoBehaviour type of that simple name in any loaded assembly using the engine.</summary>
        internal static Type behaviourType(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (assemblies.Length != s_assemblyCount) { s_types.Clear(); s_assemblyCount = assemblies.Length; }
            Type found;
            if (s_types.TryGetValue(name, out found)) return found;
            string engine = typeof(Object).Assembly.GetName().Name;
            foreach (Assembly asm in assemblies)
            {
                if (asm != typeof(Object).Assembly && !asm.GetReferencedAssemblies().Any(n => n.Name == engine)) continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == name && !t.IsAbstract && !t.ContainsGenericParameters && typeof(MonoBehaviour).IsAssignableFrom(t))
                    { found = t; break; }
                if (found != null) break;
            }
            s_types[name] = found;
            return found;
        }

        internal static Object load(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset))
            {
                // Only <path>.json in a Resources folder beside the program is read, while Unity
                // also loads .txt, .bytes and other text files as a TextAsset.
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = name } : null;
            }
            bool prefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = prefab ? path : path + "|" + type.FullName;
            Object asset;
            if (!s_assets.TryGetValue(key, out asset) || asset.m_destroyed)
            {
                // A prefab or other asset is never null here: a placeholder is made and cached
                // until it is destroyed. Unity's Resources.Load gives null when no asset exists at
                // the path.
                if (prefab) asset = makePlaceholder(name, behaviourType(name), true);
                else { asset = (Object)Activator.CreateInstance(type); asset.name = name; }
                s_assets[key] = asset;
            }
            if (!prefab || type == typeof(GameObject)) return asset;
            return ((GameObject)asset).GetComponent(type);
        }

        // ---- scenes ----

        internal static void loadScene(string name)
        {
            if (s_inFrame) s_pendingScene = name;
            else loadSceneNow(name);
        }

        static void loadSceneNow(string name)
        {
            foreach (GameObject root in roots.ToArray())
                if (!root.m_kept && !root.m_destroyed) destroyTree(root);
            // No scene file is read. The scene is one new object named after it, holding the
            // MonoBehaviour whose class name equals the scene name, if such a class exists, with
            // its serialized references filled by placeholders.
            makePlaceholder(name, behaviourType(name), false);
        }

        // ---- screen ----

        internal static List<string> screen()
        {
            var lines = new List<string>();
            foreach (GameObject root in roots.ToArray()) screen(root, lines);
            return lines;
        }

        static void screen(GameObject go, List<string> lines)
        {
            if (go.m_destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && c is MonoBehaviour && c.GetType().Name.EndsWith("Window", StringComparison.Ordinal))
                    lines.Add("[" + c.GetType().Name + "]");
            foreach (Component c in go.m_components)
            {
                if (c.m_destroyed) continue;
                UI.Text text = c as UI.Text;
                TextMesh mesh = c as TextMesh;
                string s = text != null ? (text.enabled ? text.text : null) : mesh != null ? mesh.text : null;
                if (!string.IsNullOrEmpty(s)) lines.Add(s);
            }
            foreach (Transform t in go.transform.m_children.ToArray()) screen(t.m_gameObject, lines);
        }
    }
}

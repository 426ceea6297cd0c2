// Stand-in for the Unity player loop: lifecycle messages, coroutines, destruction, copying and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        internal static List<Coroutine> Routines = new List<Coroutine>();
        static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        internal static int pendingLevel = -1;
        static bool building;
        public static float Step = 1f / 60;
        public static event Action FrameEnded;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static MethodInfo Method(Type t, string name)
        {
            string key = t.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type b = t; b != null && m == null; b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[key] = m;
        }

        // Calls a method by name (any access) on one component; false when it has none.
        public static bool Invoke(Component c, string name, object arg)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        // Calls the method on every MonoBehaviour of the object, as SendMessage does.
        public static bool Call(GameObject g, string name, object arg)
        {
            bool any = false;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) any |= Invoke(c, name, arg);
            return any;
        }

        public static void Broadcast(string name, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled) Invoke(b, name, args.Length > 0 ? args[0] : null);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => !b.destroyed).ToList();
        }

        // Awake for every behaviour of the object's active subtree that has not had it yet.
        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken && !b.destroyed) { b.awoken = true; Invoke(b, "Awake", null); }
            }
            foreach (Transform t in g.transform.children.ToArray()) Wake(t.gameObject);
        }

        // An object of the scene by name or Parent/Child path, active ones first (the host finds inactive ones too).
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            GameObject found = null;
            foreach (GameObject g in Objects)
            {
                Transform t = g.transform;
                for (int i = parts.Length - 1; i >= 0 && t != null && t.gameObject.name == parts[i]; i--, t = t.parentT)
                    if (i == 0 && !g.transform.root.gameObject.asset)
                    {
                        if (g.activeInHierarchy) return g;
                        if (found == null) found = g;
                    }
            }
            return found;
        }

        public static GameObject GameObjectOf(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            // A routine starts even when the owner's object is inactive and runs at once to its
            // first yield, then is dropped on the next frame; Unity refuses to start it and logs
            // an error.
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            Routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                bool more;
                try { more = c.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); break; }
                if (!more) { c.stack.Pop(); continue; }
                object y = c.stack.Peek().Current;
                WaitForSeconds w = y as WaitForSeconds;
                if (w != null) { c.until = Time.time + w.seconds; c.frame = Time.frameCount + 1; return; }
                IEnumerator inner = y as IEnumerator;
                if (inner != null) { c.stack.Push(inner); continue; }
                c.waitFor = y as Coroutine;
                c.until = 0; c.frame = Time.frameCount + 1;
                return;
            }
            c.done = true;
            Routines.Remove(c);
        }

        internal static IEnumerator Invoker(string method, float time, float rate, MonoBehaviour b)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Invoke(b, method, null);
                yield return new WaitForSeconds(rate);
            }
        }

        internal static void QueueDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        // One frame: Start, Update, coroutines, the renderer's callbacks, then destruction and scene loading.
        public static void Frame()
        {
            // Time advances by the fixed Step (1/60 s times timeScale) each frame, unlike Unity,
            // which measures the real time elapsed between frames.
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += Step;
            Time.frameCount++;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Invoke(b, "Start", null); }
            // This loop sends only Start and Update, so LateUpdate and FixedUpdate never run here,
            // unlike Unity, which calls both every frame.
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Invoke(b, "Update", null);
            foreach (Coroutine c in Routines.ToArray())
            {
                if (c.done || !Routines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Routines.Remove(c); continue; }
                if (Time.frameCount < c.frame || Time.time < c.until || (c.waitFor != null && !c.waitFor.done)) continue;
                c.waitFor = null;
                Advance(c);
            }
            foreach (GameObject g in Objects.ToArray())
            {
                MeshRenderer r = g.GetComponent<MeshRenderer>();
                if (r != null && r.enabled && g.activeInHierarchy) Call(g, "OnWillRenderObject", null);
            }
            // Queued destructions take effect here, after OnWillRenderObject, unlike Unity, which
            // destroys objects after the Update loop and before rendering.
            EndFrame();
            Input.down.Clear();
            if (FrameEnded != null) FrameEnded();
        }

        static void EndFrame()
        {
            foreach (var d in doomed.ToArray())
            {
                if (d.Value > Time.time) continue;
                doomed.Remove(d);
                Kill(d.Key);
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadNow(level);
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            Component comp = o as Component;
            if (comp != null)
            {
                if (comp is MonoBehaviour && ((MonoBehaviour)comp).awoken) Invoke(comp, "OnDestroy", null);
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                Routines.RemoveAll(r => r.owner == comp);
                return;
            }
            GameObject g = (GameObject)o;
            foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Kill(c);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
            Objects.Remove(g);
        }

        // Destroys every object but those kept with DontDestroyOnLoad, then builds the scene.
        public static void LoadNow(int level)
        {
            foreach (GameObject g in Objects.ToArray())
                if (g.transform.parentT == null && !g.keep) Kill(g);
            doomed.Clear();
            // A scene load empties the registry that Prefab fills, unlike Unity, whose Resources
            // assets outlive scene loads.
            Resources.assets.Clear();
            Application.loadedLevel = level;
            Action build;
            building = true;
            try { if (Scenes.TryGetValue(level, out build)) build(); }
            finally { building = false; }
            foreach (GameObject g in Objects.ToArray()) if (g.transform.parentT == null) Wake(g);
        }

        // Clears everything for a fresh run (tests).
        public static void Reset()
        {
            foreach (GameObject g in Objects.ToArray()) if (g.transform.parentT == null) Kill(g);
            Objects.Clear(); Routines.Clear(); doomed.Clear(); Resources.assets.Clear();
            pendingLevel = -1; Time.time = Time.unscaledTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            Input.down.Clear();
        }

        // A prefab: an object kept out of the scene, registered by name for Resources.Load and Photon.
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            g.asset = true;
            Resources.assets[name] = g;
            return g;
        }

        // Instantiate: copies the object's tree and components; references inside the tree point at the copies.
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = GameObjectOf(original);
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject root = CopyTree(src, null, map);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = position ?? src.transform.position;
            root.transform.localRotation = rotation ?? src.transform.rotation;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            Wake(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
            map[src] = g; map[src.transform] = g.transform;
            g.transform.parentT = parent;
            if (parent != null) parent.children.Add(g.transform);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform t in src.transform.children) CopyTree(t.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.DeclaringType == typeof(MonoBehaviour)) continue;
                    // Every instance field is copied, private and unserialized ones too, unlike
                    // Unity's Instantiate, which copies only serialized fields and leaves the rest
                    // at their defaults.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            object m;
            if (v is Object && map.TryGetValue(v, out m)) return m;
            Array a = v as Array;
            if (a != null)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
                return n;
            }
            // Each clone gets its own Material and Mesh, unlike Unity, where a clone's references
            // to assets outside the copied tree point at the same assets as the original's.
            if (v is Material) return new Material((Material)v);
            if (v is Mesh) return new Mesh((Mesh)v);
            return v;
        }
    }
}

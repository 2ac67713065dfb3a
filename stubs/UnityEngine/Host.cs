// A stand-in for the Unity engine: what the host program does (not a Unity name): it resets the
// engine, registers scene builders and prefabs, injects input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly List<(GameObject target, int button)> clicks = new List<(GameObject, int)>();
        static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
        internal static string activeScene = "", pendingScene;
        internal static double time;
        internal static bool quit;
        static int frame, building;

        public static bool Quitting => quit;
        public static IEnumerable<GameObject> Objects => world.Where(g => g != null).ToList();

        public static void Reset()
        {
            world.Clear(); destroyQueue.Clear(); resources.Clear(); builders.Clear(); pendingAwake.Clear(); clicks.Clear();
            overlapping.Clear(); PlayerPrefs.values.Clear(); Input.pressed.Clear(); Input.held.Clear();
            activeScene = ""; pendingScene = null; time = 0; frame = 0; quit = false; Screen.fullScreen = true;
        }

        public static void Scene(string name, Action build) => builders[name] = build;

        public static void Prefab(string path, Func<GameObject> make)
        {
            // A prefab is not in the scene: it is neither awoken nor updated.
            resources[path] = Build(() =>
            {
                GameObject prefab = make();
                foreach (GameObject part in Tree(prefab)) world.Remove(part);
                return prefab;
            });
        }

        public static void Press(string key) => Input.pressed.Add(key);
        public static void Hold(string key, bool down) { if (down) Input.held.Add(key); else Input.held.Remove(key); }
        public static void Click(GameObject target, int button) => clicks.Add((target, button));

        public static void Step(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
                if (!script.started && script != null) { script.started = true; Invoke(script, "Start"); }
            foreach (var (target, button) in clicks)
            {
                Input.mouseButtonDown = button;
                if (target == null) continue;
                // OnMouseOver is sent only once, on the frame of the click; Unity sends it on
                // every frame the pointer stays over the collider.
                Send(target, "OnMouseOver");
                if (button == 0) Send(target, "OnMouseDown");
                foreach (IPointerDownHandler handler in target.components.OfType<IPointerDownHandler>().ToList())
                    Guard(() => handler.OnPointerDown(new PointerEventData { button = (PointerEventData.InputButton)button }));
            }
            clicks.Clear();
            foreach (MonoBehaviour script in scripts)
                if (script.started && script != null) Invoke(script, "Update");
            foreach (MonoBehaviour script in Scripts())
                foreach (Coroutine c in script.coroutines.ToList())
                    if (script != null && frame >= c.resumeFrame && time + 1e-9 >= c.resumeAt) Resume(script, c);
            // Collisions are handled here after Update and coroutines, whereas in Unity's loop
            // physics messages come before input events and Update.
            Collide();
            foreach (Object obj in destroyQueue.ToList()) Kill(obj);
            destroyQueue.Clear();
            world.RemoveAll(g => g.destroyed);
            if (pendingScene != null) LoadPending();
            Input.pressed.Clear();
            Input.mouseButtonDown = -1;
        }

        internal static void Awaken(Component c)
        {
            if (building > 0) pendingAwake.Add(c);
            else if (c is MonoBehaviour script) Invoke(script, "Awake");
        }

        internal static void Send(GameObject target, string name, params object[] args)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                if (script != null) Invoke(script, name, args);
        }

        internal static void Resume(MonoBehaviour script, Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) { script.coroutines.Remove(c); return; }
            c.resumeFrame = frame + 1;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static List<Collider> Colliders() =>
            world.Where(g => g != null).SelectMany(g => g.components.OfType<Collider>()).Where(c => c != null).ToList();

        internal static GameObject Copy(GameObject source)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(source, null, source.name + "(Clone)", map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out object copy)) f.SetValue(c, copy);
            foreach (Component c in map.Values.OfType<MonoBehaviour>().ToList()) Awaken(c);
            return root;
        }

        static GameObject CopyTree(GameObject source, Transform parent, string name, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(name) { tag = source.tag };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component copy = c.Clone();
                if (copy is MonoBehaviour script) { script.started = false; script.coroutines = new List<Coroutine>(); }
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, child.gameObject.name, map);
            return go;
        }

        static GameObject Build(Func<GameObject> make)
        {
            building++;
            GameObject made = null;
            try { made = make(); }
            finally { building--; }
            List<Component> waiting = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (Component c in waiting)
                if (c is MonoBehaviour script && script != null && world.Contains(c.gameObject)) Invoke(script, "Awake");
            return made;
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in world.ToList())
                if (go.transform.parent == null && !go.kept) Kill(go);
            world.RemoveAll(g => g.destroyed);
            overlapping.RemoveWhere(pair => pair.Item1 == null || pair.Item2 == null);
            activeScene = name;
            if (builders.TryGetValue(name, out Action build)) Build(() => { build(); return null; });
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (GameObject part in Tree(go))
                {
                    part.destroyed = true;
                    foreach (Component c in part.components) c.destroyed = true;
                }
                go.transform.parentTransform?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(child => Tree(child.gameObject))).ToList();

        public static List<MonoBehaviour> Scripts() =>
            world.Where(g => g != null).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// Only enter events are sent. Collision messages go to any two overlapping non-trigger
        /// colliders, whereas Unity sends OnCollisionEnter only when a Rigidbody is involved and
        /// also sends Stay and Exit messages.
        /// </summary>
        static void Collide()
        {
            List<Collider> boxes = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                        if (!overlapping.Contains((boxes[i], boxes[j]))) entered.Add((boxes[i], boxes[j]));
                    }
            overlapping = now;
            foreach (var (a, b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
        }

        static void Invoke(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = script.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return;
            object result = null;
            Guard(() => result = method.Invoke(script, args));
            if (result is IEnumerator routine) script.StartCoroutine(routine);
        }

        // As Unity does, an exception in a script is logged and the frame goes on.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException { InnerException: Exception inner } ? inner : e;
                // Only the exception's type name and message are written to the console; Unity's
                // log also carries the stack trace.
                Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
            }
        }
    }
}

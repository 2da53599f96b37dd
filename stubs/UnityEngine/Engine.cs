// A stand-in for the Unity engine: its frame loop. Everything public here is stand-in-only API
// for the host (the start program and the tests), which plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<Collider2D, Collider2D>> contacts = new List<KeyValuePair<Collider2D, Collider2D>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<string> reported = new HashSet<string>();

        /// Game time in seconds (it stands still while Time.timeScale is 0).
        static float time;
        /// What the game's scripts threw (the engine logs an exception and goes on); tests may set
        /// throwErrors to have the first one thrown instead.
        public static readonly List<Exception> errors = new List<Exception>();
        public static bool throwErrors;

        /// Empties the scene and sets time, input and the engine's records back to their start.
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); destroys.Clear(); contacts.Clear(); errors.Clear(); reported.Clear();
            time = 0; Time.timeScale = 1f; Time.frameSeconds = 0.02f;
            Input.Clear();
            SceneManagement.SceneManager.requestedScene = -1;
            Application.openedURL = null; Application.quitRequested = false;
        }

        /// Takes an object and its children out of the scene: a prefab asset, there to be instantiated.
        public static GameObject Prefab(GameObject g)
        {
            g.isAsset = true;
            objects.Remove(g);
            foreach (Transform c in g.transform.children) Prefab(c.gameObject);
            return g;
        }

        /// The live scene objects, in the order they were made.
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }

        internal static void Register(GameObject g) { if (!g.isAsset) objects.Add(g); }

        /// Runs one frame: Awake and Start where due, FixedUpdate with the bodies' motion and the
        /// trigger contacts, Update, LateUpdate, then the destroys that fall due.
        public static void Frame()
        {
            AwakeDue();
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.isActiveAndEnabled && !mb.destroyed && !mb.started) { mb.started = true; Send(mb, "Start"); }
            if (Time.timeScale > 0)
            {
                Phase("FixedUpdate");
                foreach (GameObject g in Live())
                    if (g.activeInHierarchy) { var rb = g.GetComponent<Rigidbody2D>(); if (rb != null) rb.Step(Time.fixedDeltaTime); }
                Stays();
            }
            Phase("Update");
            Phase("LateUpdate");
            time += Time.deltaTime;
            foreach (var d in destroys.ToArray())
                if (d.Value <= time) { destroys.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
        }

        /// Runs n frames.
        public static void Run(int n) { for (int i = 0; i < n; i++) Frame(); }

        /// Says that two colliders touch: both sides get OnTriggerEnter2D (see Message) with the
        /// other, then OnTriggerStay2D each fixed step until they part. False if one can't touch.
        public static bool Touch(Collider2D a, Collider2D b)
        {
            if (!Live(a) || !Live(b)) return false;
            if (!contacts.Any(c => Same(c, a, b))) contacts.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
            Trigger(a, b, "OnTriggerEnter2D");
            return true;
        }

        /// Says that two colliders part: both get OnTriggerExit2D if they were touching.
        public static void Part(Collider2D a, Collider2D b)
        {
            if (contacts.RemoveAll(c => Same(c, a, b)) > 0 && a != null && b != null) Trigger(a, b, "OnTriggerExit2D");
        }

        static bool Same(KeyValuePair<Collider2D, Collider2D> c, Collider2D a, Collider2D b)
        {
            return (c.Key == a && c.Value == b) || (c.Key == b && c.Value == a);
        }

        static bool Live(Collider2D c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

        static void Trigger(Collider2D a, Collider2D b, string message)
        {
            Message(a, b, message);
            Message(b, a, message);
        }

        /// The message goes to the collider's object and, when that is another object, to the
        /// object of the Rigidbody2D the collider belongs to (its own, else its nearest parent's).
        static void Message(Collider2D c, Collider2D other, string message)
        {
            SendAll(c.gameObject, message, other);
            Transform t = c.transform;
            while (t != null && t.GetComponent<Rigidbody2D>() == null) t = t.parent;
            if (t != null && t.gameObject != c.gameObject) SendAll(t.gameObject, message, other);
        }

        static void Stays()
        {
            foreach (var c in contacts.ToArray())
            {
                if (Live(c.Key) && Live(c.Value)) { Trigger(c.Key, c.Value, "OnTriggerStay2D"); continue; }
                contacts.Remove(c);
                if (c.Key != null && c.Key.gameObject.activeInHierarchy) Message(c.Key, c.Value, "OnTriggerExit2D");
                if (c.Value != null && c.Value.gameObject.activeInHierarchy) Message(c.Value, c.Key, "OnTriggerExit2D");
            }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, arg);
        }

        static GameObject[] Live() { return objects.Where(g => !g.destroyed).ToArray(); }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject g in Live())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb) yield return mb;
        }

        static void Phase(string message)
        {
            foreach (MonoBehaviour mb in Behaviours().ToArray())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, message);
        }

        static void AwakeDue()
        {
            foreach (GameObject g in Live())
                if (g.activeInHierarchy) Wake(g);
        }

        static void Wake(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (c.destroyed || !g.activeInHierarchy) continue;
                if (c is MonoBehaviour mb)
                {
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                        if (mb.enabled && g.activeInHierarchy) Send(mb, "OnEnable");
                    }
                }
                else if (!c.seen) { c.seen = true; c.Activated(); }
            }
        }

        internal static void Instantiated(List<GameObject> made)
        {
            foreach (GameObject g in made)
                if (g.activeInHierarchy) Wake(g);
        }

        internal static void ActiveChanged(GameObject g, bool active)
        {
            if (g.isAsset || g.destroyed) return;
            if (active)
            {
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed) Send(mb, "OnEnable");
                    else if (!(c is MonoBehaviour)) c.seen = false;
                Wake(g);
            }
            else
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed) Send(mb, "OnDisable");
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
                foreach (Component c in g.components) c.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.RemoveComponent(c);
            }
            else obj.destroyed = true;
        }

        /// Calls the message on the behaviour if its class has a method of that name (private
        /// ones too), as the engine does.
        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            Type t = mb.GetType();
            string key = t.FullName + "." + message;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type k = t; k != null && m == null; k = k.BaseType)
                    m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                if (throwErrors) throw inner;
                if (errors.Count < 1000) errors.Add(inner);
                string where = key + ": " + inner.GetType().Name + " " + inner.StackTrace?.Split('\n')[0].Trim();
                if (reported.Add(where)) Console.Error.WriteLine("[engine] " + where);
            }
        }
    }
}

// Stand-in for the Unity engine: the player loop. The host (the example, a test) builds objects,
// sets input and steps frames; each frame runs Start, FixedUpdate, the physics, Update, coroutines,
// Invoke timers and destroys, sending messages by name as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.PlayerLoop
{
    public static class Host
    {
        class Timer
        {
            public Object owner;
            public Action act;
            public float left, rate;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Timer> destroys = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>Starts again from an empty world: no objects, time at 0 and scale 1, no input,
        /// the cursor free and shown.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            timers.Clear();
            destroys.Clear();
            Physics.contacts.Clear();
            Time.timeScale = 1;
            Time.deltaTime = Time.fixedDeltaTime = 0;
            Input.Reset();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        /// <summary>
        /// Each frame runs exactly one FixedUpdate and one physics step of the same scaled dt,
        /// unlike Unity, which fits as many fixed steps as fixedDeltaTime allows; LateUpdate,
        /// OnEnable and OnDisable are never sent.
        /// </summary>
        public static void Step(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = Time.fixedDeltaTime = dt * Time.timeScale;
            foreach (MonoBehaviour b in Components<MonoBehaviour>())
                if (!b.started && IsLive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.deltaTime > 0)
            {
                foreach (MonoBehaviour b in Components<MonoBehaviour>()) if (b.started && IsLive(b)) Send(b, "FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            foreach (MonoBehaviour b in Components<MonoBehaviour>()) if (b.started && IsLive(b)) Send(b, "Update");
            foreach (Coroutine c in routines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.frame != frame && (c.wait -= c.body.Current is WaitForSecondsRealtime ? dt : Time.deltaTime) <= 1e-5f) Advance(c);
            }
            routines.RemoveAll(c => c.done);
            RunDue(timers);
            RunDue(destroys);
            Input.EndFrame();
        }

        /// <summary>Steps frames of dt unscaled seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int n = (int)Math.Round(seconds / dt); n > 0; n--) Step(dt);
        }

        /// <summary>The window gained or lost focus.</summary>
        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour b in Components<MonoBehaviour>()) if (IsLive(b)) Send(b, "OnApplicationFocus", focus);
        }

        /// <summary>The components of type T on active objects, as they stand now.</summary>
        internal static List<T> Components<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        static bool IsLive(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void SendToObject(GameObject g, string message, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
        }

        /// <summary>Calls the behaviour's method of that name, private ones included; an exception
        /// is written to the console and the loop goes on.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= args.Length);
                methods[(b.GetType(), message)] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var c = new Coroutine { owner = owner, body = body, frame = frame };
            Advance(c);
            if (!c.done) routines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                c.done = !c.body.MoveNext();
                // A yielded IEnumerator is not run, and a yielded Coroutine is not waited for;
                // either one only holds the routine for one frame, whereas Unity runs the nested
                // routine and resumes after it ends.
                c.wait = c.body.Current is WaitForSeconds w ? w.seconds : 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                c.done = true;
            }
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float rate) =>
            timers.Add(new Timer { owner = owner, act = () => Send(owner, method), left = time, rate = rate, frame = frame });

        internal static void ScheduleDestroy(Object obj, float t) =>
            destroys.Add(new Timer { owner = obj, act = () => DestroyNow(obj), left = t, rate = -1, frame = frame });

        /// <summary>Runs each timer whose scaled time is up; a repeating one goes round again.</summary>
        static void RunDue(List<Timer> list)
        {
            foreach (Timer t in list.ToList())
            {
                if (!t.owner)
                {
                    list.Remove(t);
                    continue;
                }
                if (t.frame != frame) t.left -= Time.deltaTime;
                if (t.left > 1e-5f) continue;
                if (t.rate < 0) list.Remove(t);
                else t.left += t.rate;
                t.act();
            }
        }

        /// <summary>
        /// No OnDestroy message is sent to the destroyed behaviours, unlike Unity.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)obj;
            g.transform.parent = null;
            void Remove(GameObject o)
            {
                o.destroyed = true;
                foreach (Component part in o.components) part.destroyed = true;
                objects.Remove(o);
                foreach (Transform child in o.transform.children) Remove(child.gameObject);
            }
            Remove(g);
        }
    }
}

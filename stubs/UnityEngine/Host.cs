// Stand-in for the Unity engine: the host-side calls that play Unity's part (frames, input, reset),
// and the machinery behind them (message lookup, coroutines, end-of-frame destruction, serialized copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        internal static double time;
        internal static int frameCount;
        private static HashSet<string> nextHeld = new HashSet<string>();
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        // What the scripts threw during frames; Unity logs these and goes on.
        public static readonly List<string> errors = new List<string>();

        // A fresh engine: no objects, no saved prefs, time 0, time scale 1, nothing held.
        public static void Reset()
        {
            Clear();
            PlayerPrefs.values.Clear();
            time = 0;
            frameCount = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            nextHeld.Clear();
            Input.held.Clear();
            Input.previous.Clear();
            errors.Clear();
            Random.rng = new System.Random(0);
            SceneManagement.SceneManager.active = default(SceneManagement.Scene);
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent is null)
                {
                    go.DestroyNow();
                }
            }
            objects.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            contacts.Clear();
        }

        // The virtual keys held from the next frame on: Left, Right, Up, Down, A, B, C.
        public static void Hold(params string[] keys)
        {
            nextHeld = new HashSet<string>(keys);
        }

        // One frame of dt seconds (scaled by Time.timeScale): Start, bodies and triggers, Update, coroutines, LateUpdate, destruction.
        public static void Frame(float dt)
        {
            // FixedUpdate is not called: the bodies move once per frame with the frame's delta
            // time, not on Unity's fixed step.
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            Input.previous = Input.held;
            Input.held = new HashSet<string>(nextHeld);

            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && Alive(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            Physics();
            foreach (MonoBehaviour mb in live)
            {
                if (Alive(mb))
                {
                    Call(mb, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.IsDestroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                else if (c.frame < frameCount && time >= c.resumeAt - 1e-5)
                {
                    Guard(c.owner, "coroutine", c.Step);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour mb in live)
            {
                if (Alive(mb))
                {
                    Call(mb, "LateUpdate");
                }
            }
            foreach (KeyValuePair<Object, double> pair in pendingDestroy.ToArray())
            {
                if (time >= pair.Value - 1e-5)
                {
                    pendingDestroy.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        // Runs frames of dt seconds until the given seconds have passed.
        public static void Run(float seconds, float dt)
        {
            for (float t = 0f; t < seconds - 1e-5f; t += dt)
            {
                Frame(dt);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (!go.destroyed)
                {
                    go.DestroyNow();
                }
            }
            else if (obj is Component c && !(c.go is null))
            {
                c.go.components.Remove(c);
                c.destroyed = true;
            }
        }

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour mb && mb.awoken)
                        {
                            live.Add(mb);
                        }
                    }
                }
            }
            return live;
        }

        private static bool Alive(MonoBehaviour mb)
        {
            return !mb.IsDestroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Bodies move by velocity alone, with no gravity, drag, rotation or collision response as
        /// Unity's dynamic bodies have, and overlapping boxes send only OnTriggerEnter2D, with no
        /// OnTriggerStay2D, OnTriggerExit2D or OnCollisionEnter2D.
        /// </summary>
        private static void Physics()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (body.bodyType != RigidbodyType2D.Static)
                {
                    Vector3 p = body.transform.position;
                    body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
                }
            }
            List<BoxCollider2D> colliders = Physics2D.Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i];
                    BoxCollider2D b = colliders[j];
                    // Layers and the collision matrix are not consulted, unlike Unity.
                    if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null))
                    {
                        continue;
                    }
                    float[] ba = a.Bounds();
                    float[] bb = b.Bounds();
                    if (ba[0] <= bb[2] && ba[2] >= bb[0] && ba[1] <= bb[3] && ba[3] >= bb[1])
                    {
                        now.Add((a, b));
                        if (!contacts.Contains((a, b)))
                        {
                            SendTrigger(a.gameObject, b);
                            SendTrigger(b.gameObject, a);
                        }
                    }
                }
            }
            contacts = now;
        }

        private static void SendTrigger(GameObject go, Collider2D other)
        {
            foreach (Component c in go.components.ToArray())
            {
                // Disabled behaviours get no trigger message here, though Unity sends trigger
                // events to disabled MonoBehaviours too.
                if (c is MonoBehaviour mb && Alive(mb))
                {
                    Call(mb, "OnTriggerEnter2D", other);
                }
            }
        }

        internal static void Call(Component c, string message, object arg = null)
        {
            MethodInfo m = FindMethod(c.GetType(), message, arg != null);
            if (m != null)
            {
                Guard(c, message, () => m.Invoke(c, arg != null ? new object[] { arg } : null));
            }
        }

        private static void Guard(Component c, string what, System.Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                string line = c.GetType().Name + "." + what + ": " + inner.GetType().Name + ": " + inner.Message;
                errors.Add(line);
                Console.Error.WriteLine(line + Environment.NewLine + inner.StackTrace);
            }
        }

        // A method found by name whatever its access, the most derived first: with one parameter when an argument is given.
        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0))
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[(type, name, withArg)] = found;
            return found;
        }

        // Copies what Unity serializes: the game's public fields, and every field of the engine's own components.
        internal static void CopySerialized(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields of the game's scripts are skipped even when marked
                    // [SerializeField], where Unity's Instantiate copies them.
                    if ((f.IsPublic || engine) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (value != null && value.GetType().IsClass && value.GetType().Assembly != typeof(object).Assembly && value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
                CopySerialized(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}

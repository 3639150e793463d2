// Stand-in for Unity: the frame loop, time, input, cursor, log and random numbers. Scene is the host's
// side of it: the example and the tests build objects, set Input and call Scene.Frame().
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>
        /// Empties the scene, for a new one to be built.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            Input.Clear();
            Input.horizontal = 0;
            Input.vertical = 0;
        }

        /// <summary>
        /// Takes an object and its children out of the scene: it gets no messages and is not found,
        /// but can be instantiated.
        /// </summary>
        public static void MakePrefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            SendAll("FixedUpdate");
            PhysicsStep();
            SendAll("Update");
            SendAll("LateUpdate");
            foreach (Object o in destroyed)
            {
                if (o is GameObject g)
                {
                    MakePrefab(g);
                }
                else if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                }
            }
            destroyed.Clear();
            Input.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                Send(b, message);
            }
        }

        /// <summary>
        /// Sends to every behaviour of a live object; an object destroyed last frame gets nothing.
        /// </summary>
        static void SendToObject(GameObject target, string message, object argument)
        {
            if (!objects.Contains(target))
            {
                return;
            }
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(b, message, argument);
            }
        }

        static void Send(MonoBehaviour b, string message, params object[] arguments)
        {
            if (!b.enabled)
            {
                return;
            }
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method != null && method.GetParameters().Length == arguments.Length)
            {
                method.Invoke(b, arguments);
            }
        }

        /// <summary>
        /// Moves bodies, then tells both objects of every pair of box colliders that started or
        /// stopped overlapping. Nothing is pushed apart.
        /// </summary>
        static void PhysicsStep()
        {
            foreach (Rigidbody2D body in objects.SelectMany(g => g.components).OfType<Rigidbody2D>())
            {
                body.Step(Time.fixedDeltaTime);
            }
            var boxes = objects.SelectMany(g => g.components).OfType<BoxCollider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                    SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendToObject(a.gameObject, "OnTriggerExit2D", b);
                    SendToObject(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            touching = now;
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode
    {
        None,
        Tab,
        Escape,
        F
    }

    /// <summary>
    /// The host sets the axes and the keys pressed this frame; key presses last one frame.
    /// </summary>
    public static class Input
    {
        public static float horizontal;
        public static float vertical;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxisRaw(string axis)
        {
            return axis == "Horizontal" ? horizontal : axis == "Vertical" ? vertical : 0;
        }

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        internal static void Clear()
        {
            keysDown.Clear();
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    /// <summary>
    /// Keeps only the last line logged, so a log written every frame does not flood the output.
    /// </summary>
    public static class Debug
    {
        public static string lastLog = "";

        public static void Log(object message)
        {
            lastLog = message?.ToString();
        }

        /// <summary>
        /// Lines are drawn only in Unity's Scene view, so nothing is drawn here.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(1);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// A whole number from min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}

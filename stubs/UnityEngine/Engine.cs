// A plain stand-in for the Unity engine's own part, written from the scripts' calls: the frame step,
// the messages, a box-overlap physics step, coroutines and scene loading. No rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scenes that the host registers, by the name that LoadScene takes.</summary>
        public static readonly Dictionary<string, System.Action> scenes = new();
        public static readonly List<GameObject> objects = new();
        public static string scene;

        static string pending;
        static double time, fixedTime;
        static readonly HashSet<MonoBehaviour> started = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> routines = new();
        static HashSet<(Collider2D, Collider2D)> contacts = new();

        /// <summary>Runs one frame that took the given real seconds.</summary>
        public static void Frame(float seconds)
        {
            time += seconds * Time.timeScale;
            foreach (var o in Live())
                foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                    if (started.Add(b))
                        Call(b, "Start");
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var o in Live())
                    Send(o, "FixedUpdate");
                Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var o in Live())
                Send(o, "Update");
            foreach (var r in routines.ToList())
            {
                // Unity also stops an object's coroutines when that object is deactivated; here
                // only a destroyed owner drops them.
                if (r.owner.gameObject.destroyed)
                    routines.Remove(r);
                else if (time >= r.resumeAt - 1e-6)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
            if (pending != null)
            {
                foreach (var o in objects)
                    o.destroyed = true;
                objects.Clear();
                routines.Clear();
                started.Clear();
                contacts.Clear();
                scene = pending;
                pending = null;
                scenes[scene]();
            }
        }

        internal static void LoadScene(string name)
        {
            if (scenes.ContainsKey(name))
                pending = name;
            else
                System.Console.WriteLine($"Error: scene '{name}' couldn't be loaded, it is not registered");
        }

        /// <summary>Runs a coroutine to its next yield and, unless it ended, keeps it waiting.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        static List<GameObject> Live() => objects.Where(o => o.activeSelf && !o.destroyed).ToList();

        static void Send(GameObject o, string message, params object[] args)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                if (o.activeSelf && !o.destroyed && started.Contains(b))
                    Call(b, message, args);
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                System.Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>Moves each body by its velocity, then tells the objects whose boxes start to overlap.</summary>
        static void Step(float step)
        {
            // Unlike Unity, bodies are never pushed apart, so solid colliders pass through each
            // other. Overlap messages are also sent whether or not either object has a
            // Rigidbody2D, where Unity needs one on at least one of the pair.
            var live = Live();
            foreach (var rb in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
                rb.position += rb.velocity * step;
            var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 d = (Vector2)a.transform.position - b.transform.position;
                    if (System.Math.Abs(d.x) * 2 >= a.size.x + b.size.x || System.Math.Abs(d.y) * 2 >= a.size.y + b.size.y)
                        continue;
                    touching.Add((a, b));
                    if (contacts.Contains((a, b)))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            contacts = touching;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

// Stand-in for Unity: the frame loop that the host calls, with its messages, Invoke, coroutines and end-of-frame Destroy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour script, float due, string method)> invokes = new List<(MonoBehaviour, float, string)>();
        static List<(MonoBehaviour script, float due, IEnumerator routine)> routines = new List<(MonoBehaviour, float, IEnumerator)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (var s in scripts)
            {
                Send(s, "FixedUpdate");
            }
            Collide();
            foreach (var s in scripts)
            {
                Send(s, "Update");
            }
            var due = invokes.Where(i => i.due <= Time.time).ToList();
            invokes.RemoveAll(i => i.due <= Time.time);
            foreach (var i in due)
            {
                Send(i.script, i.method);
            }
            var ready = routines.Where(r => r.due <= Time.time).ToList();
            routines.RemoveAll(r => r.due <= Time.time);
            foreach (var r in ready.Where(r => r.script.gameObject.Live))
            {
                Step(r.script, r.routine);
            }
            foreach (var text in Object.FindObjectsOfType<TMPro.TextMeshProUGUI>())
            {
                text.Render();
            }
            foreach (var g in objects.Where(g => g.destroyed))
            {
                g.transform.parent?.children.Remove(g.transform);
            }
            objects.RemoveAll(g => g.destroyed);
            Input.Spend();
        }

        internal static void Step(MonoBehaviour script, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A yield of null from a coroutine started in Start, FixedUpdate, Update or a
                // collision message gets due = Time.time and is stepped again later in this same
                // Frame, whereas Unity resumes it on the next frame.
                routines.Add((script, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
            }
        }

        internal static MethodInfo Method(System.Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
            {
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return m;
        }

        static void Send(MonoBehaviour script, string method, params object[] args)
        {
            if (script.gameObject.Live)
            {
                Method(script.GetType(), method)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        static void Collide()
        {
            var boxes = Object.FindObjectsOfType<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !a.gameObject.Live || !b.gameObject.Live || !a.Overlaps(b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    // Here, overlaps raise messages without any Rigidbody and only on entry,
                    // whereas Unity needs a Rigidbody on one of the pair and also sends Stay and
                    // Exit messages.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Tell(a, "OnTriggerEnter", b);
                        Tell(b, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                        Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                    }
                }
            }
            touching = now;
        }

        static void Tell(Collider c, string method, object arg)
        {
            foreach (var s in c.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(s, method, arg);
            }
        }
    }
}

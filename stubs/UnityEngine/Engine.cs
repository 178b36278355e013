// Stand-in for Unity's engine: the frame loop that Unity runs, driven by the host one frame at a
// time, with the scene's objects, the invoke schedules and the press of mouse button 0.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invoke
        {
            public MonoBehaviour behaviour;
            public string method;
            public double next;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static bool pressed;
        private static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        // Seconds since the last Reset.
        public static double time { get; private set; }

        // Mouse button 0 goes down before the next frame.
        public static void PressMouseButton()
        {
            pressed = true;
        }

        // Empties the scene, the schedules and the prefs for a fresh start.
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            destroyed.Clear();
            touching.Clear();
            PlayerPrefs.ints.Clear();
            pressed = false;
            time = 0;
        }

        public static void Frame(float dt)
        {
            time += dt;
            foreach (Invoke invoke in invokes.ToArray())
            {
                // The margin keeps summed frame times from running a due call a frame late.
                if (invokes.Contains(invoke) && invoke.next <= time + 1e-6)
                {
                    invoke.next += invoke.rate;
                    Call(invoke.behaviour, invoke.method);
                }
            }
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject o in objects.FindAll(o => o.activeInHierarchy))
            {
                behaviours.AddRange(o.components.OfType<MonoBehaviour>());
            }
            foreach (MonoBehaviour b in behaviours.FindAll(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                Call(b, "Update");
            }
            foreach (GameObject o in objects.FindAll(o => o.activeInHierarchy))
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    body.velocity.y -= 9.81f * body.gravityScale * dt;
                    Vector3 p = o.transform.position;
                    o.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
                }
            }
            Collide();
            foreach (GameObject o in destroyed)
            {
                Remove(o);
            }
            destroyed.Clear();
            pressed = false;
        }

        // Sends OnCollisionEnter2D to both objects when two boxes start to overlap and at least
        // one of them has a Rigidbody2D.
        private static void Collide()
        {
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            List<GameObject> boxes = objects.FindAll(o => o.activeInHierarchy && o.GetComponent<BoxCollider2D>() != null);
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    GameObject a = boxes[i];
                    GameObject b = boxes[j];
                    if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Hit(a, b);
                        Hit(b, a);
                    }
                }
            }
            touching = now;
        }

        private static void Hit(GameObject target, GameObject other)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Call(b, "OnCollisionEnter2D", new Collision2D(other));
            }
        }

        // Two turned boxes overlap unless one of their four edge directions separates them.
        private static bool Overlap(GameObject a, GameObject b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            foreach (float degrees in new[] { a.transform.angle, a.transform.angle + 90, b.transform.angle, b.transform.angle + 90 })
            {
                double radians = degrees * Math.PI / 180;
                double ax = Math.Cos(radians);
                double ay = Math.Sin(radians);
                if (Math.Abs((pb.x - pa.x) * ax + (pb.y - pa.y) * ay) >= Reach(a, ax, ay) + Reach(b, ax, ay))
                {
                    return false;
                }
            }
            return true;
        }

        // Half the extent of the object's box along the direction (ax, ay).
        private static double Reach(GameObject o, double ax, double ay)
        {
            Vector2 size = o.GetComponent<BoxCollider2D>().size;
            double radians = o.transform.angle * Math.PI / 180;
            double cos = Math.Cos(radians);
            double sin = Math.Sin(radians);
            return (Math.Abs(cos * ax + sin * ay) * size.x + Math.Abs(-sin * ax + cos * ay) * size.y) / 2;
        }

        private static void Remove(GameObject o)
        {
            foreach (Transform child in o.transform)
            {
                Remove(child.gameObject);
            }
            o.transform.Attach(null);
            objects.Remove(o);
            invokes.RemoveAll(i => i.behaviour.gameObject == o);
        }

        // Calls the method, private too, when the component's class has one that takes the args.
        internal static bool Call(Component target, string method, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
            if (m == null)
            {
                return false;
            }
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
}

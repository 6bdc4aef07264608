// Stand-in for the Unity engine: the running scene, its frame loop, the 2D physics step and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float deltaTime = 0.02f;
        static int frames;
        public static float time => frames * deltaTime;
        public static List<GameObject> scene = new();
        static List<(float at, MonoBehaviour owner, Action step)> timers = new();
        static HashSet<(Collider2D, Collider2D)> contacts = new();

        internal static void After(float seconds, MonoBehaviour owner, Action step)
        {
            timers.Add((time + seconds, owner, step));
        }

        static bool Due(float at) => at < time + deltaTime / 2f;

        static List<T> Active<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

        static void Send(string message, bool start = false)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (behaviour.gameObject.activeSelf && behaviour.started != start)
                {
                    behaviour.started = true;
                    behaviour.Send(message);
                }
            }
        }

        public static void Frame()
        {
            frames++;
            Send("Start", true);
            Send("FixedUpdate");
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            List<Collider2D> colliders = Active<Collider2D>();
            HashSet<(Collider2D, Collider2D)> touching = new();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 apart = a.transform.position - b.transform.position;
                    // Any two active boxes trigger each other here, unlike Unity, which needs a
                    // Rigidbody2D on one of them and a trigger collider.
                    if (Math.Abs(apart.x) * 2f < a.size.x + b.size.x && Math.Abs(apart.y) * 2f < a.size.y + b.size.y && touching.Add((a, b)) && !contacts.Contains((a, b)))
                    {
                        a.Trigger(b);
                        b.Trigger(a);
                    }
                }
            }
            contacts = touching;
            Send("Update");
            var due = timers.Where(t => Due(t.at)).ToList();
            timers.RemoveAll(t => Due(t.at));
            foreach (var timer in due)
            {
                // Timers keep running while the owner is inactive; Unity stops the coroutines of a
                // deactivated object.
                if (scene.Contains(timer.owner.gameObject))
                {
                    timer.step();
                }
            }
            scene.RemoveAll(g => Due(g.destroyAt));
            Input.mouseDown = false;
            if (SceneManager.loading != null)
            {
                scene.Clear();
                timers.Clear();
                contacts.Clear();
                string name = SceneManager.loading;
                SceneManager.loading = null;
                SceneManager.builders[name]();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new();
        internal static string loading;

        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
        }
    }
}

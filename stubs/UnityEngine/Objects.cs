// Stand-in for the Unity engine: game objects, their components and the services the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            // The copy is always active, and its components are shallow copies whose references
            // still point at the original's objects. Unity instead keeps the original's active
            // state and remaps references inside the clone to the clone.
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            obj.destroyAt = Math.Min(obj.destroyAt, Engine.time + t);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal float destroyAt = float.PositiveInfinity;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent on adding, and the engine never sends them later,
            // unlike Unity.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 eulerAngles
        {
            // x and y always read 0 and the setter keeps only z, unlike Unity's full Euler angles.
            get => new Vector3(0f, 0f, (rotation.angle % 360f + 360f) % 360f);
            set => rotation.angle = value.z;
        }

        public Vector3 right => new Vector3(MathF.Cos(rotation.angle * MathF.PI / 180f), MathF.Sin(rotation.angle * MathF.PI / 180f), 0f);

        public void Rotate(Vector3 eulers)
        {
            rotation.angle += eulers.z;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.After(time, this, () => Send(methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.After((routine.Current as WaitForSeconds)?.seconds ?? 0f, this, () => StartCoroutine(routine));
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Stored only: the engine's physics step never turns a body by it, unlike Unity.
        /// </summary>
        public float angularVelocity;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1f : Engine.deltaTime);
        }
    }

    // An axis-aligned box around its object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal void Trigger(Collider2D other)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send("OnTriggerEnter2D", other);
            }
        }
    }

    // An orthographic camera at (0, 0, -10); a pixel is a world unit.
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, position.z - 10f);
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // Set by the host for a click; the frame clears it at its end.
        public static bool mouseDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
    }

    // The speaker: a line naming the clip on standard output.
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

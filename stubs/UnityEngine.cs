// A stand-in for the Unity engine: what the scripts and the start call, and the engine's own part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + new Vector3(b.x - a.x, b.y - a.y, b.z - a.z) * Math.Clamp(t, 0f, 1f);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step of 0.02 seconds per frame; in Unity, deltaTime is measured and changes from
        /// frame to frame.
        /// </summary>
        public const float deltaTime = 0.02f;
        public static float time;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public class Object
    {
        public string name;
        public static T FindObjectOfType<T>() where T : Object => Engine.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        /// <summary>
        /// Removes the object from the scene at once, and only when it is a GameObject; Unity waits
        /// until the end of the current frame and can also destroy a single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            foreach (var component in original.components)
            {
                var copy = clone.Add((Component)Activator.CreateInstance(component.GetType()));
                foreach (var field in component.GetType().GetFields()) field.SetValue(copy, field.GetValue(component));
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new();
        internal List<Component> components = new();

        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            if (inScene) Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Transform
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position += translation;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Animator : Component
    {
        Dictionary<string, float> floats = new();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Engine
    {
        public static List<GameObject> scene = new();
        static HashSet<(Rigidbody2D, Rigidbody2D)> touching = new();

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (var behaviour in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.started) Send(behaviour, "Start");
                behaviour.started = true;
                Send(behaviour, "Update");
            }

            var bodies = scene.SelectMany(g => g.components).OfType<Rigidbody2D>().ToList();
            foreach (var body in bodies) body.transform.Translate(new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.deltaTime);

            // Any two bodies less than 1 unit apart on both x and y count as touching, with no
            // collider needed, unlike Unity. Each pair appears in both orders, so both sides get
            // the message.
            var now = bodies.SelectMany(a => bodies.Where(b => b != a && Math.Abs(a.transform.position.x - b.transform.position.x) < 1f && Math.Abs(a.transform.position.y - b.transform.position.y) < 1f).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in now.Except(touching))
            {
                foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            }
            touching = now;
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Action[] scenes;
        static Scene active;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.scene.Clear();
            active.buildIndex = sceneBuildIndex;
            // The scene is built at once, inside this call; Unity finishes LoadScene on the next
            // frame.
            scenes[sceneBuildIndex]();
        }
    }
}

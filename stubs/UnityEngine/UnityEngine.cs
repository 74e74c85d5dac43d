// Stand-in for the Unity engine, written from the game's scripts: only the members they, the example
// and the tests call, and a small player loop in place of the engine's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        // A component on an active object of the loaded scene, a disabled behaviour included.
        public static Object FindObjectOfType(Type type) =>
            PlayerLoop.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Removes the object at once, and only when a GameObject is passed; Unity waits until the
        /// end of the frame and also destroys a single component, which this stub leaves in place.
        /// </summary>
        public static void Destroy(Object obj) => PlayerLoop.objects.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        public string name;
        /// <summary>
        /// Any string is accepted here, while Unity throws for a tag that is not defined.
        /// </summary>
        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing moves the position by this velocity, unlike Unity, where the position follows it
        /// each physics step.
        /// </summary>
        public Vector3 velocity;

        // One physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector3 force) =>
            velocity = new Vector3(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f, velocity.z + force.z * 0.02f);
    }

    public class Transform
    {
        public Vector3 position;
        N.Quaternion rotation = N.Quaternion.Identity;

        public Vector3 forward
        {
            get
            {
                var f = N.Vector3.Transform(N.Vector3.UnitZ, rotation);
                return new Vector3(f.X, f.Y, f.Z);
            }
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = new N.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w);
        }

        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            var q = Quaternion.Euler(x, y, z);
            rotation = new N.Quaternion(q.x, q.y, q.z, q.w) * rotation;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

        // Degrees about the world axes: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            var q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }
    }

    public enum Space { World }

    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow, Space }

    // Keys the host presses for the next frame; they are released after it.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static void Press(KeyCode key) => pressed.Add(key);

        public static bool GetKey(KeyCode key) => pressed.Contains(key);

        /// <summary>
        /// The same as GetKey here, so a key held over several frames counts as newly down on each
        /// one, while Unity reports only the first.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => PlayerLoop.quit = true;
    }

    // The engine's player loop: the loaded scene's objects, its frames and triggers.
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        public static Action<string> load;

        public static void Frame()
        {
            foreach (var behaviour in objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList())
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf && objects.Contains(behaviour.gameObject))
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                    Send(behaviour, "Update");
                }
            }
            Input.pressed.Clear();
        }

        public static void Trigger(GameObject entered, Collider other)
        {
            foreach (var behaviour in entered.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, "OnTriggerEnter", other);
        }

        static void Send(Behaviour behaviour, string message, params object[] args) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unloads the scene and tells the host which one to build now.
        public static void LoadScene(string sceneName)
        {
            // The scene changes at once, unlike Unity, which loads it during the next frame.
            PlayerLoop.objects.Clear();
            PlayerLoop.scene = sceneName;
            PlayerLoop.load?.Invoke(sceneName);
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

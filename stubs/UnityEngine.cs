// A plain stand-in for the Unity engine, which is not rebuilt here: only the types and members that
// the game's scripts use, and Engine, which plays the engine's frame loop. No physics, drawing or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part: the scene, one frame step, and emptying the scene as loading another would.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new();
        internal static float time;

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in Scripts())
            {
                script.Call("Update");
            }
            foreach (MonoBehaviour script in Scripts())
            {
                script.Step();
            }
        }

        public static void Clear() => scene.ToList().ForEach(Object.Destroy);

        /// <summary>
        /// Only the object's own activeSelf is checked, unlike Unity, which also skips scripts
        /// under an inactive parent or disabled ones.
        /// </summary>
        private static MonoBehaviour[] Scripts() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object target)
        {
            if (target == null)
            {
                return;
            }
            target.destroyed = true;
            if (target is Component component)
            {
                // Destruction takes effect at once, unlike Unity, which delays it until the end of
                // the frame.
                component.gameObject.components.Remove(component);
            }
            else if (target is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform)
                {
                    Destroy(child.gameObject);
                }
                gameObject.transform.SetParent(null);
                gameObject.components.ForEach(part => part.destroyed = true);
                Engine.scene.Remove(gameObject);
            }
        }

        /// <summary>
        /// Only the name with "(Clone)", the tag, the position and the scale are copied; rotation
        /// is ignored. Unity clones all components and children.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.scene.Add(this);
            transform = (Transform)AddComponent(typeof(Transform));
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public bool activeSelf { get; private set; } = true;

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Only the flag changes, unlike Unity, which also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal readonly List<Transform> children = new();

        public Transform root => parent == null ? this : parent.root;

        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        private readonly List<IEnumerator> coroutines = new();
        private readonly List<(string name, float next, float rate)> invokes = new();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, Engine.time + time, repeatRate));
        }

        /// <summary>
        /// Whatever a step yields is ignored, so a wait of any length lasts one frame here, unlike
        /// Unity.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        internal void Call(string name, params object[] arguments)
        {
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
        }

        internal void Step()
        {
            coroutines.RemoveAll(routine => !routine.MoveNext());
            for (int i = 0; i < invokes.Count; i++)
            {
                if (invokes[i].next <= Engine.time)
                {
                    invokes[i] = (invokes[i].name, invokes[i].next + invokes[i].rate, invokes[i].rate);
                    Call(invokes[i].name);
                }
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float Range(float min, float max) => min + (max - min) * (float)(generator.Next() / (int.MaxValue - 1.0));

        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 600, unlike Unity, which reports the real display height.
        /// </summary>
        public static int height => 600;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> keys = new();

        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static int GetInt(string key) => keys.GetValueOrDefault(key) is int value ? value : 0;
        public static void SetInt(string key, int value) => keys[key] = value;
        public static string GetString(string key) => keys.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => keys[key] = value;
        public static void DeleteKey(string key) => keys.Remove(key);

        /// <summary>
        /// Keys live only in memory for the run, unlike Unity, which writes them to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) => this.collider = collider;

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public bool freezeRotation;
    }

    public class HingeJoint2D : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
}

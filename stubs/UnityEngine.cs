// A stand-in for the Unity engine, not Unity itself: the part of its API that src/ calls, keeping what a
// player would see or hear where the host in example/ can read it. The host drives the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj) => GameObject.live.Remove((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keptOnLoad = true;
    }

    public class GameObject : Object
    {
        // the objects of the loaded scene, and those kept from earlier ones
        public static readonly List<GameObject> live = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public int layer;
        public string tag;
        public bool keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public static GameObject Find(string name) => live.Find(go => go.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the method of that name on each component, private ones too, as the engine's messages do.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in GetComponents<Component>())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // methods asked for by Invoke, with the time each is due; the host runs them
        public readonly Dictionary<string, float> invokes = new Dictionary<string, float>();

        public void Invoke(string methodName, float time) => invokes[methodName] = Time.time + time;
    }

    public class Transform : Component
    {
        public Vector3 position;
        // no parents here, so the local position is the position
        public Vector3 localPosition { get => position; set => position = value; }

        // no rotation here either, so local and world directions are one
        public void Translate(Vector3 translation) => position += translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public Vector3 TransformDirection(Vector3 direction) => direction;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public Rect pixelRect;
    }

    // the whole screen: nothing here reads its corners
    public struct Rect { }

    public class Animator : Behaviour
    {
        // each integer set, and how many times each trigger was set
        public readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => values[name] = value;

        public void SetTrigger(string name) => values[name] = values.GetValueOrDefault(name) + 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public Color32 startColor;
        // how many times the particles were played
        public int plays;

        public void Play() => plays++;
    }

    public class AudioClip : Object { }

    public class Texture2D : Object { }

    public class Material : Object { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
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

        public override string ToString() => $"({r}, {g}, {b}, {a})";
    }

    public enum KeyCode { Space, Alpha1, Alpha2 }

    public static class Input
    {
        // the keys typed and the axes held in this frame, as the host set them
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        // a typed key goes down and up within its frame
        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);

        public static bool GetKeyUp(string name) => GetKeyUp(Enum.Parse<KeyCode>(name, true));

        public static bool GetKeyDown(string name) => GetKeyUp(name);
    }

    public static class Time
    {
        // the frame's length and the time since the start, both kept by the host
        public static float deltaTime;
        public static float time;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Physics
    {
        // no colliders here for a ray to hit
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => false;
    }

    public enum ScaleMode { ScaleToFit }

    public static class GUI
    {
        // the pictures drawn in this frame, for the host to show
        public static readonly List<Texture2D> drawn = new List<Texture2D>();

        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect = 0) => drawn.Add(image);
    }

    public static class Debug
    {
        // the engine's log, kept off the host's output
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool autoBraking;
        Vector3? target;
        // A new destination's path is worked out by the step of the frame after; till then the old path's
        // distance stands.
        int stepsToPath;
        float left;

        // where it was sent, else where it stands
        public Vector3 destination
        {
            get => target ?? transform.position;
            set
            {
                if (!target.Equals(value))
                    stepsToPath = 2;
                target = value;
            }
        }
        public bool pathPending => stepsToPath > 0;
        public float remainingDistance => left;

        // The host's step each frame: straight toward the destination at its speed, with no mesh to go round.
        public void Walk()
        {
            float distance = (destination - transform.position).magnitude, step = speed * Time.deltaTime;
            transform.position = step >= distance ? destination : transform.position + (destination - transform.position) * (step / distance);
            if (stepsToPath == 0 || --stepsToPath == 0)
                left = (destination - transform.position).magnitude;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the scene asked for, by index or name, which the host loads after the frame
        public static object requested;

        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;

        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}

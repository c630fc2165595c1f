// Stand-in for the Unity engine (UnityEngine.dll), which is not rebuilt here: only the members that
// src/ calls, each doing its plain work. There are no scenes, no sound device and no renderer:
// scene loads, quits and sounds are recorded in Host (Host.cs), which plays Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object tests false as well as a null one.
        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public static void Destroy(Object obj)
        {
            // The object tests false at once in this stub, unlike Unity, which destroys it only
            // after the current frame.
            obj.destroyed = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.Objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c))
                        return c;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public int layer;

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// No Awake or OnEnable runs here, unlike Unity, which runs them at once on an active
        /// object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default;
        }

        // This object first, then its active children, depth first.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T found = GetComponent<T>();
            if (found != null)
                return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            return Host.Objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        // Calls the named method, private or inherited, on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                    Host.FindMethod(c.GetType(), methodName, 1)?.Invoke(c, new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the named coroutine at once up to its first yield; Host.Frame resumes it each frame.
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Host.FindMethod(GetType(), methodName, 0).Invoke(this, null);
            if (routine.MoveNext())
                Host.Coroutines.Add((this, routine));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private Vector3 upDirection = new Vector3(0, 1, 0);
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // The object's own y axis; setting it turns the object to face that direction.
        public Vector3 up
        {
            get { return upDirection; }
            set { upDirection = value / (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 down
        {
            get { return new Vector2(0, -1); }
        }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// The move is immediate in this stub, unlike Unity, which applies it at the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 target)
        {
            transform.position = new Vector3(target.x, target.y, transform.position.z);
        }
    }

    // A collider's bounds follow its object's position and scale.
    public class Collider2D : Behaviour
    {
        internal virtual Vector2 localSize
        {
            get { return new Vector2(1, 1); }
        }

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(localSize.x * Math.Abs(scale.x), localSize.y * Math.Abs(scale.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 localSize
        {
            get { return size; }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 localSize
        {
            get { return new Vector2(2 * radius, 2 * radius); }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Sweeps an axis-aligned box from origin along direction and returns an enabled collider,
        // on an active object of a layer in layerMask, that the swept box overlaps.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            // angle is ignored. The hit is the first overlapping collider in Host.Objects order,
            // not the nearest along direction as in Unity.
            Vector2 end = origin + direction * distance;
            float minX = Math.Min(origin.x, end.x) - size.x / 2, maxX = Math.Max(origin.x, end.x) + size.x / 2;
            float minY = Math.Min(origin.y, end.y) - size.y / 2, maxY = Math.Max(origin.y, end.y) + size.y / 2;
            foreach (GameObject go in Host.Objects)
            {
                if (!go.activeInHierarchy || (1 << go.layer & layerMask) == 0)
                    continue;
                foreach (Component c in go.components)
                {
                    if (c is Collider2D collider && collider.enabled)
                    {
                        Bounds b = collider.bounds;
                        if (b.center.x - b.size.x / 2 < maxX && b.center.x + b.size.x / 2 > minX
                            && b.center.y - b.size.y / 2 < maxY && b.center.y + b.size.y / 2 > minY)
                            return new RaycastHit2D { collider = collider };
                    }
                }
            }
            return new RaycastHit2D();
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioClip : Object
    {
    }

    // No sound device: a played clip is recorded by name in Host.Played.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Host.Played.Add(clip?.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Host.Played.Add(clip?.name);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Texture2D : Object
    {
        private Color32[] pixels;

        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != pixels.Length)
                throw new ArgumentException("SetPixels32 called with invalid number of pixels in the array");
            colors.CopyTo(pixels, 0);
        }

        // No graphics device to upload to: the pixels set are the ones shown.
        public void Apply()
        {
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])pixels.Clone();
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        public void SetTexture(string name, Texture2D value)
        {
            textures[name] = value;
        }

        public Texture2D GetTexture(string name)
        {
            return textures.TryGetValue(name, out Texture2D value) ? value : null;
        }
    }

    // An orthographic camera: orthographicSize is half the view's height in world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        public static Camera main
        {
            // This is the first active Camera, unlike Unity, which looks for the camera tagged
            // MainCamera.
            get { return (Camera)FindObjectOfType(typeof(Camera)); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (point.x - pixelWidth / 2f) * unit, c.y + (point.y - pixelHeight / 2f) * unit, c.z + point.z);
        }
    }

    // Keys are held and released by Host.Press and Host.Release; a key is down on its first frame only.
    public class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey("mouse " + button);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    // Reads path.txt from the Resources folder beside the program; null when there is none.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Only TextAsset is loaded here. Any other T gives null, unlike Unity, which loads any
            // asset type.
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // This only counts the call; unlike Unity, nothing stops.
            Host.QuitCount++;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // There are no scenes: the scene asked for is recorded in Host.ScenesAsked.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.ScenesAsked.Add(sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Material material = new Material();
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

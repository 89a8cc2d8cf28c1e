// Stand-in for the engine (UnityEngine), which no machine here has: its objects, components and
// assets, with only the members that the game's scripts call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) =>
            o is not null && !(o is Component c ? c.gameObject : o).destroyed;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destroys at once and accepts only a GameObject, since the cast fails on a component;
        /// Unity's Destroy waits until the end of the frame and also takes components.
        /// </summary>
        public static void Destroy(Object o) => ((GameObject)o).Destroy();

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Matches only a whole name; Unity's Find also takes a path of names joined by slashes.
        /// </summary>
        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => all.Find(g => g.tag == tag && g.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => Add(new T());

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            // Only OnEnable is sent. Unity calls Awake first, but this stub never sends Awake.
            if (activeInHierarchy) PlayerLoop.Send(component, "OnEnable");
            return component;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Broadcast(value ? "OnEnable" : "OnDisable");
        }

        // To this object and to those under it that are active of their own.
        void Broadcast(string message)
        {
            foreach (Component c in components.ToArray()) PlayerLoop.Send(c, message);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Broadcast(message);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            foreach (Component c in components.Where(c => c != transform))
                copy.Add((Component)c.MemberwiseCopy());
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Destroy()
        {
            if (activeInHierarchy) Broadcast("OnDisable");
            Forget();
        }

        // Takes the object and those under it out of the scene, as destroyed or as an asset.
        internal void Forget(bool asset = false)
        {
            destroyed = !asset;
            all.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.Forget(asset);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform FindChild(string name) => children.Find(t => t.name == name);
        public Transform GetChild(int index) => children[index];

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = System.Numerics.Quaternion.CreateFromAxisAngle(axis.Numerics, angle * MathF.PI / 180);
            position = point + new Vector3(System.Numerics.Vector3.Transform((position - point).Numerics, turn));
            rotation.value = System.Numerics.Quaternion.Concatenate(rotation.value, turn);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;

        /// <summary>
        /// Ignores the collider's rotation, scale and centre offset, which Unity's box colliders
        /// take into account.
        /// </summary>
        internal bool Contains(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
        }
    }

    public class Collision { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; Console.WriteLine(name + ": music plays"); }
        public void Stop() { isPlaying = false; Console.WriteLine(name + ": music stops"); }
        public void PlayOneShot(AudioClip clip) => Console.WriteLine(name + ": plays " + clip.name);
    }

    // Art and sound are blank placeholders: a name and nothing else.
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(System.Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }

        internal System.Numerics.Vector3 Numerics => new System.Numerics.Vector3(x, y, z);
        public float magnitude => Numerics.Length();

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Numerics + b.Numerics);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.Numerics - b.Numerics);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.Numerics * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        internal System.Numerics.Quaternion value;
        public static Quaternion identity => new Quaternion { value = System.Numerics.Quaternion.Identity };
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
    }

    public static class Application
    {
        internal static bool quitting;
        public static void Quit() { quitting = true; Console.WriteLine("Application: quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class HideInInspector : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

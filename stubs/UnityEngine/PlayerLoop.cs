// Stand-in for the engine's player loop and scene manager (UnityEngine.SceneManagement): the host
// program registers a builder for each build index, loads a scene and runs frames of 1/60 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes =
            new List<(MonoBehaviour, string, float)>();
        static readonly HashSet<(Rigidbody, BoxCollider)> inside = new HashSet<(Rigidbody, BoxCollider)>();

        // Calls a message method by name, private ones too, when the component has it.
        internal static void Send(Component target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

        static void SendAll(GameObject target, string message, object arg)
        {
            foreach (Component c in target.components.ToArray()) Send(c, message, arg);
        }

        static List<T> Live<T>() => GameObject.all.SelectMany(g => g.components).OfType<T>().ToList();

        // The engine starting: nothing of an earlier run is left, then the scene of that index loads.
        internal static void Start(Action[] scenes, int index)
        {
            foreach (GameObject g in GameObject.all.ToArray()) g.kept = false;
            invokes.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Application.quitting = false;
            SceneManager.pending = -1;
            SceneManager.builders = scenes;
            Load(index);
        }

        // A prefab: an object kept out of the scene, to be copied by Instantiate.
        internal static GameObject Asset(GameObject prefab)
        {
            prefab.Forget(asset: true);
            return prefab;
        }

        internal static void Load(int index)
        {
            foreach (GameObject g in GameObject.all.ToArray())
                if (!g.kept && g.transform.parent == null) g.Destroy();
            invokes.RemoveAll(i => !i.target);
            inside.Clear();
            SceneManager.active = index;
            Console.WriteLine("Scene " + index + " loads");
            SceneManager.builders[index]();
            StartNew();
        }

        // Start, once before an active behaviour's first frame.
        static void StartNew()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
        }

        internal static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            StartNew();
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.target) Send(due.target, due.method);
            }
            Physics();
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.started && b.gameObject.activeInHierarchy) Send(b, "LateUpdate");
            Input.keysUp.Clear();
            if (SceneManager.pending >= 0)
            {
                int index = SceneManager.pending;
                SceneManager.pending = -1;
                Load(index);
            }
        }

        // Each body moves by its velocity; coming inside a box sends the trigger or collision message.
        static void Physics()
        {
            List<BoxCollider> boxes = Live<BoxCollider>();
            foreach (Rigidbody body in Live<Rigidbody>().Where(b => b.gameObject.activeInHierarchy))
            {
                body.transform.position += body.velocity * Time.deltaTime;
                foreach (BoxCollider box in boxes.Where(b => b.gameObject != body.gameObject))
                {
                    if (!box.gameObject.activeInHierarchy || !box.Contains(body.transform.position))
                    {
                        inside.Remove((body, box));
                        continue;
                    }
                    if (!inside.Add((body, box))) continue;
                    if (box.isTrigger)
                    {
                        SendAll(box.gameObject, "OnTriggerEnter", body.GetComponent<Collider>());
                        continue;
                    }
                    SendAll(body.gameObject, "OnCollisionEnter", new Collision());
                    SendAll(box.gameObject, "OnCollisionEnter", new Collision());
                }
            }
        }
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
        internal static Action[] builders;
        internal static int active, pending = -1;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

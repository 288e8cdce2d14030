// Stand-in for the Unity engine: what src/ calls, and a frame loop. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;

        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public static Vector3 operator -(Vector3 v) => v * -1;
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            copy.transform.position = position;
            copy.components.ForEach(c => c.Message("Awake"));
            return copy;
        }

        public static void Destroy(GameObject obj) => obj.destroyed = true;
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new();
        internal bool destroyed, kept;

        public GameObject(bool prefab = false)
        {
            if (!prefab)
            {
                Application.scene.Add(this);
            }
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (Application.scene.Contains(this))
            {
                component.Message("Awake");
            }
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Application.scene.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Message(string name, params object[] args)
        {
            if (!gameObject.destroyed)
            {
                // Only non-public instance methods are found, so a public Start or Update is never
                // called here, unlike Unity, which calls them whatever their access.
                GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.destroyed && routine.MoveNext())
            {
                // Every yield is cast to WaitForSeconds, so yielding null or anything else throws
                // here, unlike Unity.
                Application.routines.Add((this, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
            }
        }
    }

    public class WaitForSeconds(float seconds)
    {
        internal float seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new(1, 1, 1);
        /// <summary>
        /// This is always the world x axis here, while Unity turns it with the rotation.
        /// </summary>
        public Vector3 right => new(1, 0, 0);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Velocity grows by the full force, as Unity's Impulse does only for a mass of 1. There is
        /// no gravity here, so velocity changes only through AddForce or assignment.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = (Vector3)velocity + force;
    }

    public class Collider2D : Component
    {
    }

    public class AudioClip
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject { transform = { position = position } }.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new();
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public enum KeyCode
    {
        R
    }

    public static class Input
    {
        public static HashSet<string> down = new();
        public static bool GetButton(string buttonName) => down.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    }

    public static class Random
    {
        static System.Random random = new();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel;
        public static Action<int> loader;
        public static List<GameObject> scene = new();
        internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();

        public static void LoadLevel(int level)
        {
            scene.RemoveAll(o => !o.kept && (o.destroyed = true));
            loadedLevel = level;
            loader(level);
        }

        public static void Step(float seconds)
        {
            Time.time += Time.deltaTime = seconds;
            // Also what a Start makes.
            while (scene.SelectMany(o => o.components).FirstOrDefault(c => !c.started) is Component next)
            {
                next.started = true;
                next.Message("Start");
            }
            Send("FixedUpdate");
            foreach (var o in scene)
            {
                o.transform.position += ((Vector3?)o.GetComponent<Rigidbody2D>()?.velocity ?? o.GetComponent<Rigidbody>()?.velocity ?? new Vector3()) * seconds;
            }
            var solids = scene.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            foreach (var a in solids)
            {
                foreach (var b in solids.Where(b => b != a && Overlap(a.transform, b.transform)))
                {
                    // OnTriggerEnter2D is sent on every step that two boxes overlap, for any
                    // collider, unlike Unity, which sends it once on entry and only when one is a
                    // trigger.
                    a.gameObject.components.ForEach(c => c.Message("OnTriggerEnter2D", b));
                }
            }
            Send("Update");
            foreach (var r in routines.Where(r => Time.time >= r.wake).ToList())
            {
                routines.Remove(r);
                r.owner.StartCoroutine(r.routine);
            }
            scene.RemoveAll(o => o.destroyed);
        }

        static void Send(string name) => scene.SelectMany(o => o.components).Where(c => c.started).ToList().ForEach(c => c.Message(name));

        static bool Overlap(Transform s, Transform t)
        {
            Vector3 gap = s.position + -t.position, reach = s.localScale + t.localScale;
            return Math.Abs(gap.x) * 2 < reach.x && Math.Abs(gap.y) * 2 < reach.y;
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

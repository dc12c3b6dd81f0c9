// A stand-in for the Unity engine, not the engine: only the members that the scripts in src/ call, and the
// least that a host needs to run a scene (add components, press keys, run frames). No physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 position => transform.position;
        /// <summary>
        /// MovePosition sets the transform at once here, unlike Unity, which applies the move on
        /// the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class MonoBehaviour : Component
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool started;

        /// <summary>
        /// GetMethod finds only public methods, so a private Start or Update is never called here,
        /// unlike Unity, which calls them whatever their access.
        /// </summary>
        internal void Send(string message) => GetType().GetMethod(message)?.Invoke(this, null);

        public void StartCoroutine(string methodName)
        {
            var coroutine = new Coroutine { owner = this, name = methodName, routine = (IEnumerator)GetType().GetMethod(methodName).Invoke(this, null) };
            if (coroutine.Step()) coroutines.Add(coroutine);
        }

        public void StopCoroutine(string methodName) => coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
    }

    internal class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal float wait;

        // Runs up to the next yield; what it yields says how much frame time must pass before the next step.
        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

        public static bool GetKeyDown(string key) => down.Contains(key);
        public static bool GetKeyUp(string key) => up.Contains(key);
        public static void PressKey(string key) => down.Add(key);
        public static void ReleaseKey(string key) => up.Add(key);

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Settable here and set true by the first RunFrame; in Unity it is read-only.
        /// </summary>
        public static bool isPlaying { get; set; }
        public static string lastLoadedLevel;

        public static void LoadLevel(string name)
        {
            // This only records and prints the name; Unity would load that scene.
            lastLoadedLevel = name;
            Console.WriteLine($"LoadLevel {name}");
        }

        // One frame: Start once on each new behaviour, then Update, then the coroutines that were running
        // before the frame began, each resumed once its wait is used up.
        public static void RunFrame(float deltaTime)
        {
            isPlaying = true;
            Time.deltaTime = deltaTime;
            var behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            var running = MonoBehaviour.coroutines.ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            behaviours.ForEach(b => b.Send("Update"));
            foreach (var coroutine in running)
                if ((coroutine.wait -= deltaTime) <= 0 && !coroutine.Step())
                    MonoBehaviour.coroutines.Remove(coroutine);
            Input.EndFrame();
        }
    }

    public static class Gizmos
    {
        public static (Vector3 from, Vector3 to) lastLine;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            lastLine = (from, to);
            Console.WriteLine($"DrawLine {from} -> {to}");
        }
    }
}

// A stand-in for the Unity engine, which no package registry serves: only the members that the
// scripts and the example call, and Engine, which plays frames at a fixed step as Unity's player
// loop does and writes what a player would see or hear to Engine.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None, X, Alpha1, Alpha2, Alpha3, UpArrow, DownArrow, RightArrow, LeftArrow }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion { public static Quaternion identity => default; }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, which copies the original with its components and returns the same type,
        /// this stub makes an empty GameObject named with "(Clone)", ignores the rotation and logs
        /// the position.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            Engine.Write($"{copy.name} at {position}");
            return copy;
        }
    }

    public class Transform
    {
        public Vector3 position;
        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class GameObject : Object
    {
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; Engine.objects.Add(this); }

        public void SetActive(bool value)
        {
            if (value != activeSelf) Engine.Write(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs here even on an inactive object, whereas Unity waits until the object is
            // first activated.
            component.Call("Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
        public void StopCoroutine(IEnumerator routine) => Engine.Stop(routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AudioClip : Object { }

    public static class AudioSource
    {
        /// <summary>
        /// Only writes the clip's name to the log; nothing is played and the position is ignored.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Write("sound " + clip.name);
    }

    /// <summary>
    /// A fixed Step every frame, where Unity's deltaTime varies with real frame time.
    /// </summary>
    public static class Time { public static float deltaTime => Engine.Step; }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == Engine.released;

        /// <summary>
        /// Only the arrow keys drive these axes, and any name other than Horizontal reads as
        /// Vertical, whereas Unity takes its axes from the input settings and throws on an unknown
        /// name.
        /// </summary>
        public static float GetAxisRaw(string axis) => axis == "Horizontal"
            ? Held(KeyCode.RightArrow) - Held(KeyCode.LeftArrow)
            : Held(KeyCode.UpArrow) - Held(KeyCode.DownArrow);

        static float Held(KeyCode key) => key == Engine.held ? 1 : 0;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
    }

    /// <summary>
    /// Plays frames of Step seconds: Start once before a behaviour's first Update, then Update of
    /// each enabled MonoBehaviour on an active object, then the coroutines that are due.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.05f;
        public static TextWriter Log = Console.Out;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static KeyCode held, released;
        static int frame;
        static readonly List<(IEnumerator routine, int due)> routines = new List<(IEnumerator, int)>();
        static IEnumerator running;

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            frame = 0;
            held = released = KeyCode.None;
        }

        internal static void Write(string line) =>
            Log.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:F2}s {1}", frame * Step, line));

        /// <summary>
        /// Plays the given seconds with key held, and lets it go in the last frame.
        /// </summary>
        public static void Play(float seconds, KeyCode key = KeyCode.None)
        {
            int frames = (int)Math.Round(seconds / Step);
            for (int i = 1; i <= frames; i++)
            {
                held = i < frames ? key : KeyCode.None;
                released = i < frames ? KeyCode.None : key;
                Frame();
            }
        }

        static void Frame()
        {
            foreach (var o in objects.ToArray())
                foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                    if (o.activeSelf && b.enabled)
                    {
                        if (!b.started) { b.started = true; b.Call("Start"); }
                        b.Call("Update");
                    }
            foreach (var r in routines.Where(r => r.due <= frame).ToArray())
                if (routines.Remove(r)) Run(r.routine);
            frame++;
        }

        internal static void Run(IEnumerator routine)
        {
            running = routine;
            // A routine that stops itself runs on to its next yield, and is not resumed.
            if (routine.MoveNext() && running == routine)
            {
                var wait = routine.Current as WaitForSeconds;
                routines.Add((routine, frame + (wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Step - 1e-3))));
            }
        }

        internal static void Stop(IEnumerator routine)
        {
            routines.RemoveAll(r => r.routine == routine);
            if (routine == running) running = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;
        public string text
        {
            get => value;
            set { this.value = value; Engine.Write($"{gameObject.name}: \"{value}\""); }
        }
    }
}

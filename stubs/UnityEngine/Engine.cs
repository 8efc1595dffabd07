// Stand-in for the Unity engine's player loop, input, application and prefs. The host builds the
// objects, steps the frames and presses the keys; engine time moves only by those steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by a fixed 0.02 seconds, unlike Unity, where frame time
        /// varies.
        /// </summary>
        const float deltaTime = 0.02f;
        const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static float time;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(float at, MonoBehaviour owner, string name, IEnumerator routine)> timers = new();

        /// <summary>Due invokes and coroutine steps, then Awake and Start once each, then Update.</summary>
        public static void Frame()
        {
            time += deltaTime;
            Input.down = Input.next;
            Input.next = new();
            foreach (var t in timers.Where(t => t.at <= time).ToList())
                if (timers.Remove(t) && t.owner)
                {
                    if (t.routine == null) Call(t.owner, t.name);
                    else Step(t.owner, t.name, t.routine);
                }
            // Awake runs here at the next frame and only for enabled behaviours, unlike Unity,
            // which calls it when the component is added, even on a disabled script.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (b) Call(b, "Update");
        }

        public static void Run(float seconds)
        {
            float end = time + seconds;
            do Frame(); while (time < end);
        }

        public static void Press(KeyCode key) => Input.next.Add(key);

        /// <summary>Sets a field as the scene loader does, [SerializeField] private ones included.</summary>
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, members).SetValue(target, value);

        public static void Reset()
        {
            objects.Clear();
            timers.Clear();
            Application.quitRequested = false;
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(g => g && g.activeSelf)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b && b.enabled).ToList();

        internal static object Call(MonoBehaviour b, string method) => b.GetType().GetMethod(method, members)?.Invoke(b, null);

        internal static void Schedule(MonoBehaviour owner, string name, IEnumerator routine, float delay) =>
            timers.Add((time + delay, owner, name, routine));

        internal static void Step(MonoBehaviour owner, string name, IEnumerator routine)
        {
            if (routine.MoveNext()) Schedule(owner, name, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static List<KeyCode> down = new(), next = new();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        public static bool quitRequested;
        public static string openedURL;

        public static void Quit()
        {
            quitRequested = true;
            Console.WriteLine("Quit");
        }

        /// <summary>
        /// The address is only printed and recorded here, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + (openedURL = url));
    }

    /// <summary>Kept in files beside the program, so a restart remembers them.</summary>
    public static class PlayerPrefs
    {
        static readonly string folder = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs");

        static string FileOf(string key) => Path.Combine(Directory.CreateDirectory(folder).FullName, key);

        public static int GetInt(string key, int defaultValue) =>
            File.Exists(FileOf(key)) ? int.Parse(File.ReadAllText(FileOf(key))) : defaultValue;

        public static void SetInt(string key, int value) => File.WriteAllText(FileOf(key), value.ToString());

        public static void DeleteAll() => Directory.Delete(Directory.CreateDirectory(folder).FullName, true);
    }
}

// Stand-in for Unity's player loop, Time, Input and SceneManager. Engine itself is not Unity API:
// it is the stand-in-only driver that the start (example/) and the tests use to run frames
// (30 a second), press keys and reset everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 30;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();

        // An Invoke (method) or a coroutine (body), due once game time reaches due after frame.
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double due;
            public float repeat;
            public int frame;
        }

        // Every object, live ones in hierarchy order (stand-in only).
        public static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Collect(root, all);
            return all;
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform child in g.transform.children) Collect(child.gameObject, all);
        }

        // An exception in a callback is printed and the frame goes on, as in Unity's console.
        internal static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine(e is TargetInvocationException ? e.InnerException : e); }
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Time.timeScale / FramesPerSecond;
            Time.clock += Time.deltaTime;
            List<Behaviour> live = All().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList<Behaviour>();
            foreach (Behaviour b in live)
            {
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                b.Call("Start");
            }
            foreach (Behaviour b in live) if (b.isActiveAndEnabled) b.Call("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r) || Time.clock + 1e-6 < r.due || Time.frameCount <= r.frame) continue;
                if (r.body != null) Step(r);
                else if (r.owner.Dead) routines.Remove(r);
                else
                {
                    if (r.repeat >= 0) r.due += r.repeat; else routines.Remove(r);
                    r.owner.Call(r.method);
                }
            }
            foreach (Behaviour b in live) if (b.isActiveAndEnabled) b.Call("LateUpdate");
            SceneManager.LoadPending();
        }

        internal static void Step(Routine r)
        {
            bool more = false;
            r.frame = Time.frameCount;
            Call(() => more = r.body.MoveNext());
            if (!more) routines.Remove(r);
            else r.due = Time.clock + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--) Frame();
        }

        // The key is held for that many frames; it goes down in the first.
        public static void Press(KeyCode key, int frames = 1)
        {
            Input.keys[key] = Time.frameCount + 1;
            for (; frames > 0; frames--) Frame();
            Input.keys.Remove(key);
        }

        // A new run of the program: every object destroyed, clocks and input cleared; PlayerPrefs
        // stay, as on a device.
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) root.Destroy();
            routines.Clear();
            SceneManager.Reset();
            Time.timeScale = 1;
            Time.clock = Time.deltaTime = 0;
            Time.frameCount = 0;
            Input.axes.Clear();
            Input.acceleration = new Vector3();
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double clock;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { E, Escape, Q }

    public static class Input
    {
        // Set by the host: axis values by name and the device tilt.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;
        // Each key held and the frame it went down in.
        internal static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static bool GetKey(KeyCode key) { return keys.ContainsKey(key); }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return keys.TryGetValue(key, out frame) && frame == Time.frameCount;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static int pending = -1, active = -1;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            foreach (GameObject root in Engine.roots.ToArray()) if (!root.kept) root.Destroy();
            if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            pending = active = -1;
            sceneLoaded = null;
        }
    }
}

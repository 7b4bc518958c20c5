// Stand-in for Unity's built-in components, attributes and services that the scripts call
// (Animator, Light, Rigidbody, Renderer, Material, Camera, AudioSource, Application, Debug,
// PlayerPrefs), and the UnityEditor namespace that two attributes import. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length;
    }

    // Each animator plays one clip of one second; nothing animates here, so parameters are dropped.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = 1 }; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.ContainsKey(name) ? offsets[name] : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class Camera : Behaviour
    {
        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get { return Engine.All().Where(g => g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled); }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public void Play() { Debug.Log("(sound " + name + ")"); }
    }

    public class PropertyAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static void OpenURL(string url) { Debug.Log("(opens " + url + ")"); }
        public static void Quit() { Debug.Log("(the application quits)"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Kept in memory for the run; a reset of the engine keeps them, as a device does.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return prefs.ContainsKey(key) && prefs[key] is int ? (int)prefs[key] : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return prefs.ContainsKey(key) && prefs[key] is string ? (string)prefs[key] : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { prefs.Clear(); }
    }
}

namespace UnityEditor
{
}

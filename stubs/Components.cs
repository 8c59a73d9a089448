// Stand-in for the game engine's components and settings, not the engine itself: each keeps the
// values the scripts set so that they can be read back; nothing is drawn, animated or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
        public float normalizedTime;
    }

    /// <summary>Keeps its parameters and the state last played; plays no animation.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
        AnimatorStateInfo state;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0f;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            state = new AnimatorStateInfo { fullPathHash = stateNameHash, normalizedTime = normalizedTime };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => state;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>No physics: it is on the ground unless set otherwise, and Move moves it as asked.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; set; } = true;

        public void Move(Vector3 motion)
        {
            if (enabled) transform.position += motion;
        }
    }

    public class CanvasGroup : Component
    {
        float opacity = 1f;
        /// <summary>Kept within 0..1, as the engine does.</summary>
        public float alpha { get => opacity; set => opacity = Mathf.Clamp(value, 0, 1); }
    }

    public class Texture
    {
        public string name;
        public Texture(string name) { this.name = name; }
    }

    public class Material
    {
        public string name;
        public Material(string name) { this.name = name; }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }

    public class GUISkin
    {
        public string name;
        public GUIStyle button = new GUIStyle();
        public GUISkin(string name) { this.name = name; }
    }

    public class TextAsset
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static void SetQualityLevel(int index) => level = index;
    }

    public static class SystemInfo
    {
        /// <summary>This machine's memory in megabytes.</summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum KeyCode { None, Space, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum ScreenOrientation { Portrait, LandscapeLeft }
}

namespace UnityEngine.UI
{
    // The scripts import this namespace and call nothing in it; a namespace needs a type to exist.
    internal static class Namespace { }
}

namespace UnityStandardAssets.ImageEffects
{
    // The scripts import this namespace and call nothing in it; a namespace needs a type to exist.
    internal static class Namespace { }
}

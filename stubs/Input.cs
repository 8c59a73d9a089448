// Stand-in for the game engine's input and immediate-mode GUI, not the engine itself. The start
// sets the input of one frame (a key, touches, the mouse axes, a click on a drawn button); GUI
// records what each OnGUI call draws, in order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
        public float deltaTime;
    }

    public static class Input
    {
        static KeyCode key;
        static Touch[] touches = new Touch[0];
        static float mouseX, mouseY;

        public static bool GetKey(KeyCode code) => key != KeyCode.None && key == code;
        public static bool GetKeyUp(KeyCode code) => GetKey(code);
        public static bool GetKeyDown(string name) =>
            key != KeyCode.None && string.Equals(key.ToString(), name, StringComparison.OrdinalIgnoreCase);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0f;

        /// <summary>For the start: the key goes down and up in the next frame.</summary>
        public static void Press(KeyCode code) => key = code;

        /// <summary>For the start: the fingers and mouse axes of the next frame.</summary>
        public static void Fingers(float axisX, float axisY, params Touch[] moving)
        {
            touches = moving;
            mouseX = axisX;
            mouseY = axisY;
        }

        internal static void EndFrame()
        {
            key = KeyCode.None;
            Fingers(0, 0);
        }
    }

    public class TouchScreenKeyboard
    {
        public string text;
        public bool done;

        /// <summary>For the start: the keyboard opened last.</summary>
        public static TouchScreenKeyboard opened { get; private set; }

        public static TouchScreenKeyboard Open(string text) => opened = new TouchScreenKeyboard { text = text };
    }

    public static class GUI
    {
        public static GUISkin skin;

        /// <summary>What the OnGUI calls of the last frame drew, in order: kind and text.</summary>
        public static readonly List<(string kind, string text)> drawn = new List<(string, string)>();
        static readonly List<(string, string)> drawing = new List<(string, string)>();
        static string click;
        static bool inClickPass;

        /// <summary>For the start: the next frame's button drawn with this text or texture name fires.</summary>
        public static void Click(string text) => click = text;

        public static bool Button(Rect position, string text) => Press(text);
        public static bool Button(Rect position, string text, GUIStyle style) => Press(text);
        public static bool Button(Rect position, Texture image) => Press(image.name);
        public static void Label(Rect position, string text) => drawing.Add(("label", text ?? ""));

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            drawing.Add(("texture", image.name));

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image, scaleMode, true, 0);

        static bool Press(string text)
        {
            drawing.Add(("button", text ?? ""));
            if (!inClickPass || click != text) return false;
            click = null;
            return true;
        }

        internal static bool clicking => click != null;

        internal static void BeginFrame(bool clickPass)
        {
            drawing.Clear();
            inClickPass = clickPass;
        }

        internal static void EndFrame()
        {
            drawn.Clear();
            drawn.AddRange(drawing);
            click = null;
        }
    }
}

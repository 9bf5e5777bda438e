// Stand-in for the Unity engine's static services: time, input (set by the host), screen, device,
// PlayerPrefs (in memory), Application, Debug and Gizmos, and the attributes the game uses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Vector3 s_Mouse, s_LastMouse;
        static bool s_Pressed;
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysThisFrame = new HashSet<KeyCode>();
        static Vector3 s_Delta;
        // fingers 0 to 3: where the host puts each and whether it is pressed, as of the last frame too
        static readonly Vector2[] s_FingerAt = new Vector2[4], s_FingerWasAt = new Vector2[4];
        static readonly bool[] s_FingerDown = new bool[4], s_FingerWasDown = new bool[4];
        static readonly List<Touch> s_Touches = new List<Touch>();

        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static int touchCount { get { return s_Touches.Count; } }

        /// <summary>
        /// Only button 0 is ever pressed here; in Unity, buttons 1 and 2 report the right and
        /// middle mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && s_Pressed; }
        public static bool GetKeyDown(KeyCode key) { return s_KeysThisFrame.Contains(key); }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? s_Delta.x / 10f : axisName == "Mouse Y" ? s_Delta.y / 10f : 0f;
        }

        // host: the pointer for the next frames, in screen pixels
        public static void SetMouse(Vector3 position, bool pressed)
        {
            s_Mouse = position;
            s_Pressed = pressed;
        }

        // host: finger fingerId's touch for the next frames, pressed or lifted, in screen pixels
        public static void SetTouch(int fingerId, Vector2 position, bool pressed)
        {
            s_FingerAt[fingerId] = position;
            s_FingerDown[fingerId] = pressed;
        }

        // host: a key pressed in the next frame
        public static void SetKeyDown(KeyCode key) { s_Keys.Add(key); }

        internal static void BeginFrame()
        {
            // Began on a finger's first frame, Moved or Stationary while held, Ended the frame after it
            // is lifted, then gone; the first touch also drives the mouse, as on a phone.
            s_Touches.Clear();
            for (int id = 0; id < 4; id++)
            {
                if (!s_FingerDown[id] && !s_FingerWasDown[id]) continue;
                Vector2 delta = s_FingerWasDown[id] ? s_FingerAt[id] - s_FingerWasAt[id] : Vector2.zero;
                TouchPhase phase = !s_FingerWasDown[id] ? TouchPhase.Began : !s_FingerDown[id] ? TouchPhase.Ended
                    : delta.magnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
                s_Touches.Add(new Touch { fingerId = id, position = s_FingerAt[id], deltaPosition = delta, phase = phase });
                s_FingerWasDown[id] = s_FingerDown[id];
                s_FingerWasAt[id] = s_FingerAt[id];
            }
            if (s_Touches.Count > 0) SetMouse(s_Touches[0].position, s_Touches[0].phase != TouchPhase.Ended);
            s_Delta = s_Mouse - s_LastMouse;
            s_KeysThisFrame.Clear();
            s_KeysThisFrame.UnionWith(s_Keys);
            s_Keys.Clear();
        }

        internal static void EndFrame() { s_LastMouse = s_Mouse; }

        internal static void Reset()
        {
            s_Mouse = s_LastMouse = s_Delta = Vector3.zero;
            s_Pressed = false;
            Array.Clear(s_FingerDown, 0, 4);
            Array.Clear(s_FingerWasDown, 0, 4);
            s_Touches.Clear();
            s_Keys.Clear();
            s_KeysThisFrame.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable and 1920 by 1080 unless the host changes them, unlike Unity, where Screen.width
        /// and height are read-only and give the real display size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Settable here and Desktop by default; Unity's deviceType is read-only and reports the
        /// running device.
        /// </summary>
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { object v; return s_Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { s_Values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { object v; return s_Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { s_Values[key] = value; }

        internal static void DeleteAll() { s_Values.Clear(); }
    }

    public static class Application
    {
        // host: the addresses that OpenURL was given, and whether Quit was called
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested { get; private set; }

        public static void LoadLevel(string name) { Host.Load(name, false); }
        public static void LoadLevelAdditive(string name) { Host.Load(name, true); }
        /// <summary>
        /// Nothing is opened or ended here, unlike Unity, where OpenURL opens the address and Quit
        /// closes a built player.
        /// </summary>
        public static void OpenURL(string url) { OpenedURLs.Add(url); }
        public static void Quit() { QuitRequested = true; }

        internal static void Reset()
        {
            OpenedURLs.Clear();
            QuitRequested = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Both draw nothing in this stub; Unity draws them in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing, unlike Unity's Gizmos.DrawLine.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

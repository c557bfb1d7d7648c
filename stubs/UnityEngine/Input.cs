// Stand-in for Unity's engine: Input (mouse, touches, scroll wheel, keys, orientation) set by the host, and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        FaceUp,
        FaceDown,
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Vector3 s_MousePosition;
        internal static readonly bool[] s_Buttons = new bool[3];
        private static readonly bool[] s_PreviousButtons = new bool[3];
        internal static Touch[] s_Touches = new Touch[0];
        internal static float s_ScrollWheel;
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static DeviceOrientation s_Orientation = DeviceOrientation.Unknown;

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        public static bool GetMouseButton(int button)
        {
            return s_Buttons[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return s_Buttons[button] && !s_PreviousButtons[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !s_Buttons[button] && s_PreviousButtons[button];
        }

        public static int touchCount
        {
            get { return s_Touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        /// <summary>Only the "Mouse ScrollWheel" axis exists here.</summary>
        public static float GetAxis(string axisName)
        {
            // Unlike Unity, which throws ArgumentException for an axis not set up in the input
            // manager, any other name gives 0 here.
            return axisName == "Mouse ScrollWheel" ? s_ScrollWheel : 0f;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        public static DeviceOrientation deviceOrientation
        {
            get { return s_Orientation; }
        }

        /// <summary>Buttons become the previous state; the wheel and this frame's keys clear.</summary>
        internal static void EndFrame()
        {
            s_Buttons.CopyTo(s_PreviousButtons, 0);
            s_ScrollWheel = 0f;
            s_KeysDown.Clear();
        }

        internal static void Reset()
        {
            s_MousePosition = Vector3.zero;
            System.Array.Clear(s_Buttons, 0, 3);
            System.Array.Clear(s_PreviousButtons, 0, 3);
            s_Touches = new Touch[0];
            s_ScrollWheel = 0f;
            s_KeysDown.Clear();
            s_Orientation = DeviceOrientation.Unknown;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        internal static int s_Width = 1280;
        internal static int s_Height = 720;

        public static int sleepTimeout = SleepTimeout.SystemSetting;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        /// <summary>
        /// The new size shows at once here and fullscreen is ignored, unlike Unity, which switches
        /// only once the current frame has finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }
    }
}

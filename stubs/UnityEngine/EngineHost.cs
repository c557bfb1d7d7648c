// Stand-in for Unity's engine: what the host program (the launcher, a test) does in the engine's place.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            PlayerLoop.Frame();
        }

        /// <summary>Runs frames until the condition holds; false when maxFrames ran out first.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 10000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                    return true;
                PlayerLoop.Frame();
            }
            return condition();
        }

        /// <summary>Sends a message with its argument to every running component (OnApplicationPause...).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            PlayerLoop.SendToAll(message, args);
        }

        /// <summary>Destroys every object and puts the engine's state back as at start-up.</summary>
        public static void Reset()
        {
            PlayerLoop.Reset();
            Time.Reset();
            Input.Reset();
            Application.targetFrameRate = -1;
            Application.s_Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            SetCameraPicture(null, 0, 0);
            foreach (AssetBundle bundle in AssetBundle.s_Loaded)
                bundle.m_Destroyed = true;
            AssetBundle.s_Loaded.Clear();
            SceneManagement.SceneManager.s_Active = default(SceneManagement.Scene);
        }

        public static string persistentDataPath
        {
            set { Application.s_PersistentDataPath = value; }
        }

        public static NetworkReachability internetReachability
        {
            set { Application.s_Reachability = value; }
        }

        public static void SetScreenSize(int width, int height)
        {
            Screen.s_Width = width;
            Screen.s_Height = height;
        }

        public static void SetMouse(Vector3 position, bool leftButtonDown)
        {
            Input.s_MousePosition = position;
            Input.s_Buttons[0] = leftButtonDown;
        }

        public static void SetTouches(params Touch[] touches)
        {
            Input.s_Touches = touches;
        }

        public static void SetScrollWheel(float delta)
        {
            Input.s_ScrollWheel = delta;
        }

        public static void PressKey(KeyCode key)
        {
            Input.s_KeysDown.Add(key);
        }

        public static void SetDeviceOrientation(DeviceOrientation orientation)
        {
            Input.s_Orientation = orientation;
        }

        public static void SetPointerOverUI(bool over)
        {
            EventSystem.current.m_PointerOverUI = over;
        }
    }
}

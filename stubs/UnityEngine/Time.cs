// Stand-in for Unity's engine: Time, advanced by a fixed step each frame.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return (float)s_Clock.Elapsed.TotalSeconds; }
        }

        /// <summary>1/30 s a frame unless Application.targetFrameRate says otherwise.</summary>
        internal static void Advance()
        {
            // Unity measures each frame's real duration, but here the step is fixed, so a target
            // of 60 gives 1/60 s on every frame.
            unscaledDeltaTime = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
            unscaledTime += unscaledDeltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine assembly): Time, the clocks that the player loop moves
// one frame at a time.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float unscaledTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float fixedTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        /// <summary>Real seconds since start: moves with the frames the player loop runs.</summary>
        public static float realtimeSinceStartup { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }
    }
}

// Stand-in for UnityEngine.Time: the clocks Engine.Frame advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float timeSinceLevelLoad { get; internal set; }

        internal static float unscaledTime;
        internal static float unscaledDeltaTime;
    }
}

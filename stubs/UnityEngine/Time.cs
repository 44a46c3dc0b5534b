// Stand-in for Unity's Time (the engine is not here): set by StandInLoop each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }
    }
}

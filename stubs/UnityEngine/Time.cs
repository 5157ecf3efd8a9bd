// Stand-in for UnityEngine.Time, which comes with the Unity engine: the host sets each frame's time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }
    }
}

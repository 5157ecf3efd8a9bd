// Stand-in for UnityEngine.Application, which comes with the Unity engine: the host sets whether it
// runs as a mobile device.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isMobilePlatform { get; set; }
    }
}

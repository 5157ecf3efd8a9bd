// Stand-in for UnityEngine.Debug, which comes with the Unity engine: only the member this module calls.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

// Stand-in for the Unity engine.
using System;

namespace UnityEngine
{
    public class Object
    {
    }

    public class MonoBehaviour : Object
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
    }

    public static class Time
    {
        /// <summary>
        /// A settable field here; Unity's deltaTime is a read-only property set by the engine each
        /// frame.
        /// </summary>
        public static float deltaTime;
    }
}

namespace UnityEngine.UI
{
    public class Button
    {
        public bool interactable = true;
        /// <summary>
        /// Settable here; in Unity it is read-only, computed from the object's active state and
        /// enabled flag.
        /// </summary>
        public bool isActiveAndEnabled = true;
    }
}

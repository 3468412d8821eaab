// Stand-in for Unity, which can't be had here: cameras, lights, logging, yield instructions and attributes.
namespace UnityEngine
{
    /// <summary>
    /// A camera; nothing is rendered.
    /// </summary>
    public class Camera : Behaviour
    {
    }

    /// <summary>
    /// A light; nothing is rendered.
    /// </summary>
    public class Light : Behaviour
    {
    }

    /// <summary>
    /// Logging.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Writes to standard output.
        /// </summary>
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        /// <summary>
        /// Writes to standard error.
        /// </summary>
        public static void LogError(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Yielded by a coroutine to wait that many seconds of game time.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        /// <summary>
        /// Waits the given seconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Yielded by a coroutine to wait for a scene load.
    /// </summary>
    public class AsyncOperation
    {
    }

    /// <summary>
    /// Marks a field that the scene stores.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    /// <summary>
    /// Hides a field from the editor.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }
}

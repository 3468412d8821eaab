// Stand-in for the Wenzil in-game console, which can't be had here: its log writes to standard output.
namespace Wenzil.Console
{
    /// <summary>
    /// The in-game console's log.
    /// </summary>
    public static class Console
    {
        /// <summary>
        /// Writes a line to the console.
        /// </summary>
        public static void Log(string message)
        {
            System.Console.WriteLine(message);
        }
    }
}

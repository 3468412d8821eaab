// Stand-in for Unity, which can't be had here: the active scene is only a build index.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A loaded scene.
    /// </summary>
    public struct Scene
    {
        /// <summary>
        /// The scene's index in the build.
        /// </summary>
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// Loads scenes.
    /// </summary>
    public static class SceneManager
    {
        internal static int activeIndex;

        /// <summary>
        /// Makes the scene with that build index the active one; a coroutine waiting on the
        /// result goes on next frame.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            activeIndex = sceneBuildIndex;
            return new AsyncOperation();
        }

        /// <summary>
        /// The active scene.
        /// </summary>
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = activeIndex };
        }
    }
}

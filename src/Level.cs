namespace RageTek
{
    /// <summary>
    /// The game's levels; each value is the scene's build index.
    /// </summary>
    public enum Level
    {
        Splash = 0,
        MainMenu = 1,
        Terrain = 2
    }
}

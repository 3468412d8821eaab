namespace RageTek
{
    /// <summary>
    /// The states of the game, as bit flags.
    /// </summary>
    [System.Flags]
    public enum GameState
    {
        Null = 0,
        MainMenu = 1,
        Playing = 2,
        Paused = 4
    }
}

namespace UnityGameApp
{
    /// <summary>
    /// Where the game is: HeroController2 takes input only while Running.
    /// </summary>
    public enum GameState
    {
        NotStart,
        Running,
        Pause,
        EndLevel,
        GameOver,
        Settings,
        EndGame
    }
}

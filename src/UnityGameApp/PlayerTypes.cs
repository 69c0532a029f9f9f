namespace UnityGameApp
{
    /// <summary>
    /// The hero's look; the value indexes a world creator's PlayerPrefabs.
    /// </summary>
    public enum PlayerTypes
    {
        Type1,
        Type2,
        Type3
    }
}

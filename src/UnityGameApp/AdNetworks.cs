namespace UnityGameApp
{
    /// <summary>
    /// Names must match the network attribute of the promo settings file.
    /// </summary>
    public enum AdNetworks
    {
        GoogleAdMob,
        Chartboost
    }
}

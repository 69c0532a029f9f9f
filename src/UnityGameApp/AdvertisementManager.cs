namespace UnityGameApp
{
    public static class AdvertisementManager
    {
        /// <summary>
        /// The controller for the network that the promo settings name.
        /// </summary>
        public static IAdvertisementController CreateController(AdNetworks network)
        {
            if (network == AdNetworks.Chartboost)
            {
                return new ChartboostController();
            }

            return new GoogleAdMobController();
        }
    }
}

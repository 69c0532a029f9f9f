using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{   
    /// <summary>
    /// Unity-to-native interface to recieve result from in-app purchase.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Fired when purchase is completed.
        /// </summary>
        /// <param name="result">The result from purchase.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks whether the product id is valid or not.
        /// If invalid, then no purchase will be made for the product.
        /// </summary>
        /// <param name="sku">The product id to be verified.</param>
        /// <returns>Whether the product id is valid or not.</returns>
        bool FireIsValidPurchase(string sku);
    }
}

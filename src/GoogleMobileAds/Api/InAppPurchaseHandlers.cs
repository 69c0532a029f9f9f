namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product identifier of the purchase item.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// The method that the user should implement to recieve the result
    /// from in-app purchase.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Occurs when an in-app purchase is finished.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks whether the product id is valid or not.
        /// If invalid, then no purchase will be made for the product.
        /// </summary>
        /// <param name="sku">The product ID to be verified.</param>
        /// <returns>true if the product id is valid. Otherwise, false.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <returns>Defines the string for the Android public key received from the developer's Google Play
        /// publisher account.</returns>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// Represents an in-app purchase that could be validated on the server-side.
    /// </summary>
    /// <seealso href="https://developers.google.com/mobile-ads-sdk/docs/admob/validate-purchases">Validate In-App
    /// Purchases with AdMob (Beta)</seealso>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The product identifier of the purchase item.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the custom in-app purchase.
        /// </summary>
        /// <param name="resolution">The resolution of the ProductId for custom in-app purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Represents the resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// No action was taken for the purchase because an error was encountered. The user could retry the
        /// purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase was completed.
        /// </summary>
        Success,

        /// <summary>
        /// The user did not perform any operations on the purchase. For example, the user may have performed
        /// no action when invited to redeem a reward for downloading a specific application.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase can't be complete because it was invalid. For example, it may not have registered
        /// with the AdMob backend.
        /// </summary>
        InvalidProduct
    }

    /// <summary>
    /// The method that the user should implement to recieve the result
    /// from custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes in-app purchase.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// The interface that defines the method which must be implemented by the user
    /// to recieve the result from default in-app purchase in native iOS and Android.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Implement this to acknowledge that a purchase (sku) is completed.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Implement this and return true to allow a purchase of the productId to proceed,
        /// or false to block the purchase request.
        /// </summary>
        /// <param name="sku">
        /// productId is for Android and SKU for iOS.
        /// </param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the base64 encoded RSA public key provided by your Android Store's dashboard.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}

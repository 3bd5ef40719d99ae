namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that represents a custom in-app purchase processor.
    /// By implementing this interface,
    /// you can verify the purchase and provide the item to the user when possible.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor {

        /// <summary>
        /// Processes the in-app purchase.
        /// </summary>
        /// <param name="purchase">The in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}

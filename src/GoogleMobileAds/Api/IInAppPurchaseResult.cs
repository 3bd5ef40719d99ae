namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface representing the result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult {
        /// <summary>
        /// Gets the product ID for the purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}

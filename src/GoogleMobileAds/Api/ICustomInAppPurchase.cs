namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase {

        /// <summary>
        /// Gets the product ID of the purchase.
        /// </summary>
        /// <value>The product ID.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the result of attempting to resolve the purchase.
        /// </summary>
        /// <param name="resolution">The result of attempting to resolve
        /// the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}

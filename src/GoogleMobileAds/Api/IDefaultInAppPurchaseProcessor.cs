namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface representing a default in-app purchase processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor {

        /// <summary>
        /// Processes an completed in-app purchase.
        /// </summary>
        /// <param name="result">Result of the in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines if the SKU is a valid in-app purchase.
        /// </summary>
        /// <returns>This returns <c>true</c> if a valid in-app purchase.</returns>
        /// <param name="sku">The SKU (stock-keeping unit).</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}

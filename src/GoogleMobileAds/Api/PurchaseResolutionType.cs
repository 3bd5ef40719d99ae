namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents how an in-app purchase attempt was resolved.
    /// </summary>
    public enum PurchaseResolutionType {

        /// <summary>
        /// In-app purchase failed for a known reason.
        /// </summary>
        Failure,

        /// <summary>
        /// In-app purchase was successful.
        /// </summary>
        Success,

        /// <summary>
        /// In-app purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// In-app purchase is no valid for a known reason.
        /// </summary>
        InvalidProduct
    }
}

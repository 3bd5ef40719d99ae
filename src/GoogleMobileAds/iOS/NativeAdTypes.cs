namespace GoogleMobileAds.iOS
{
    ///<summary>
    ///   Object containing the different ad types we want to enable for native ad loaders. 
    /// </summary>
    public struct NativeAdTypes
    {

        ///<summary>
        /// When set to true, the corresponding native ad loader is enabled to receive custom template ad responses. 
        /// </summary>
        public bool CustomTemplateAd;

        ///<summary>
        /// When set to true, the corresponding native ad loader is enabled to receive app install ad responses. 
        /// </summary>
        public bool AppInstallAd;

        ///<summary>
        /// When set to true, the corresponding native ad loader is enabled to receive content ad responses.
        /// </summary>
        public bool ContentAd;
    }
}

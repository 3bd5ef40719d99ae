using System;

namespace GoogleMobileAds.Common
{
    using Api;

    ///<summary>
    ///   Interface for a AdLoader object clients are required to implement, containing an ad builder callback.
    ///</summary>
    internal interface IAdLoaderClient
    {
        ///<summary>
        /// An event that is fired when an ad request failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Event that is fired when a native custom template ad has been received. 
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        ///<summary>
        ///  Loads ad with the specified request.
        /// </summary>
        /// <param name="request">HTTP request.</param>
        void LoadAd(AdRequest request);
    }
}

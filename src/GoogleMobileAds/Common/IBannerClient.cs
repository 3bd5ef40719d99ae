using System;

namespace GoogleMobileAds.Common
{
    using Api;

    /// <summary>
    /// Ad view client interface.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Called when an ad is received.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// An event that is fired when an ad request failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        ///<summary>
        /// Event that fires when the ad is about to present modal content.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        ///<summary>
        /// Event that fires when the ad has finished presenting modal content.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        ///<summary>
        /// Event that fires when the ad performed a click gesture that will 
        /// result in sending the user to another application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Create an Ad banner view.
        /// </summary>
        /// <param name="adUnitId"> Ad unit Id. </param>
        /// <param name="adSize"> Ad size. </param>
        /// <param name="position"> Ad position. </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Sends a request for an ad. 
        /// </summary>
        /// <param name="request">Ad request</param>
        void LoadAd(Api.AdRequest request);

        /// <summary>
        /// Show Banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hide Banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy adview.
        /// </summary>
        void DestroyBannerView();
    }
}

namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    ///<summary>
    ///  Interface representing all the methods and fields retrievable from a
    ///  custom native template object. Clients are required to implement this interface.
    ///</summary>
    internal interface ICustomNativeTemplateClient
    {
        ///<summary>
        /// Gets template id for the corresponding ad loaded through loadAd request. 
        ///</summary>
        ///<returns>The template string id within the ad loaded.</returns>
        string GetTemplateId();

        ///<summary>
        /// Retrieves the image resource with the corresponding assetName as bytes.
        /// </summary>
        /// <returns>The image binary byte array of the ad assets response.</returns>
        /// <param name="key">Image asset name within the ad loaded.</param>
        byte[] GetImageByteArray(string key);

        ///<summary>
        /// Gets all valid names associated with image and string assets that come 
        /// with the ad loaded.
        /// </summary>
        /// <returns>A list of image and string asset names associated with the ad loaded.</returns>
        List<string> GetAvailableAssetNames();

        ///<summary>
        ///  Retrieves a string resource with the corresponding asset name.
        /// </summary>
        /// <returns>The string resource requested.</returns>
        /// <param name="key">Key.</param>
        string GetText(string key);

        ///<summary>
        /// Performs a "click" action in the ad. This call requires an assetName as 
        /// a parameter. This assetName will indicate that an ad shown as a specific
        /// part on the UI has been clicked, and this call will redirect the user to 
        /// the original link.
        /// </summary>
        /// <param name="assetName">The string that matches the ad's part of the UI for 
        /// the ad that was clicked.</param>
        void PerformClick(string assetName);

        ///<summary>
        /// Records an impression. Must be called for ad view to count users seeing
        /// and receiving revenue from the click.
        /// </summary>
        void RecordImpression();
    }
}

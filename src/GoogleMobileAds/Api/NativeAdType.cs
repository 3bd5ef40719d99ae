using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying native ad types. Used in native ad attribute tags 
    /// within layout files.
    /// </summary>
    public enum NativeAdType {

        /// <summary>
        /// Used to specify ad type as Custom Native Template ads.  
        /// </summary>
        CustomTemplate
    }
}

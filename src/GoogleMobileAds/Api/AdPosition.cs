using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying the position of an ad view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Ad positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Ad positioned at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Ad positioned at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Ad positioned at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Ad positioned at the bottom right of the screen.
        /// </summary>
        BottomRight,
    }
}

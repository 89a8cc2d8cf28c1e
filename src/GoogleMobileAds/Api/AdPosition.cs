namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdMob ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the ad at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions the ad at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions the ad according to the arguments passed into the
        /// CreateBannerView method.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions the ad according to the arguments passed into the
        /// CreateBannerView method.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions the ad according to the arguments passed into the
        /// CreateBannerView method.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions the ad according to the arguments passed into the
        /// CreateBannerView method.
        /// </summary>
        BottomRight
    }
}

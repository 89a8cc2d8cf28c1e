namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface that Banner client needs to implement.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Raised when a banner ad request finishes loading successfully.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised with failure details when a banner ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when the banner ad opens, for example after a tap.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Raised when an opened banner ad is closed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Raised when interacting with the ad takes the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a BannerView.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID to load ads for.</param>
        ///
        /// Note: The size and position of the banner ad is ultimately determined at
        /// the time your ad network provides an ad and will probably not match the
        /// parameters you pass to any constructor.
        /// <param name="adSize">Size of the banner.</param>
        /// <param name="position">Position of the banner.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">The request used to load the ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Moves a BannerView to the top of the screen from off-screen (where it
        /// automatically goes after its initialisation).
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Moves a BannerView to off-screen from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the BannerView.
        /// </summary>
        void DestroyBannerView();
    }
}

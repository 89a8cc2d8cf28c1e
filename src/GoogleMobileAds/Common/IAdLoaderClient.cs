namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    ///<summary>
    /// Interface the Ad Client needs to implement for a AdLoader class.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Event fires when an ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Event fired when Custom Native Template Ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> onCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">The request used to load the ad.</param>
        void LoadAd(AdRequest request);
    }
}

// Stand-in for the banner ad service (GoogleMobileAds): shows nothing and says on the console what
// it would have shown. It is compiled into the game's assembly, beside the AdPosition it takes.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) =>
            shown = "a banner of " + adUnitId + " at the " + position;

        public void LoadAd(AdRequest request) => Console.WriteLine("BannerView: would show " + shown);
        public void Destroy() => Console.WriteLine("BannerView: takes away " + shown);
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). An ad service cannot be had here:
// requests reach no network and no ad ever loads.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { }

        public bool IsLoaded() { return false; }

        public void Show() { }
    }

    public class BannerView
    {
        public BannerView(string adUnitId) { }

        public void LoadAd(AdRequest request) { }
    }
}

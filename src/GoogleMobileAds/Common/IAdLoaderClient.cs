/*
 * Contract for a platform-specific ad loader: LoadAd sends a request, and the outcome is reported
 * through either the failure event or the event for a loaded custom native template ad.
 */
using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Custom native template ad event that is fired when the ICustomNativeTemplateClient loads an
        // ad.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}

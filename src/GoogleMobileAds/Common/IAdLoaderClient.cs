using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;


    // Defines an ad loader client interface.
    public interface IAdLoaderClient
    {
        // Occurs when an ad loader fails to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Calls the underlying ad loader to load an ad.
        void LoadAd(AdRequest request);
    }
}

// Stand-in for the mobile ads plugin (not the plugin): it shows and serves nothing. It only keeps
// what was asked of it (app id, each ad's unit id, size, position and request) so that a caller
// can see it. Built into the game's assembly beside src/GoogleMobileAds, as the plugin would be.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string AppId { get; private set; }
        public static bool IOSAppPauseOnBackground { get; private set; }
        /// <summary>Every banner and interstitial asked to load, in order.</summary>
        public static readonly List<object> Loaded = new List<object>();

        public static void Initialize(string appId)
        {
            AppId = appId;
        }

        public static void SetiOSAppPauseOnBackground(bool pause)
        {
            IOSAppPauseOnBackground = pause;
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public bool? TagForChildDirectedTreatment { get; private set; }

        public class Builder
        {
            bool? childDirected;

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest { TagForChildDirectedTreatment = childDirected };
            }
        }
    }

    public class BannerView
    {
        public string AdUnitId { get; }
        public AdSize Size { get; }
        public AdPosition Position { get; }
        public AdRequest Request { get; private set; }
        public bool Destroyed { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
            Size = adSize;
            Position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Request = request;
            MobileAds.Loaded.Add(this);
        }

        public void Destroy()
        {
            Destroyed = true;
        }
    }

    public class InterstitialAd
    {
        public string AdUnitId { get; }
        public AdRequest Request { get; private set; }
        public bool Destroyed { get; private set; }

        public InterstitialAd(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Request = request;
            MobileAds.Loaded.Add(this);
        }

        public void Destroy()
        {
            Destroyed = true;
        }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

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
        public static readonly List<Ad> Loaded = new List<Ad>();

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

    /// <summary>What the banner and the interstitial share: a unit id, the request, destroyed or not.</summary>
    public abstract class Ad
    {
        public string AdUnitId { get; }
        public AdRequest Request { get; private set; }
        public bool Destroyed { get; private set; }

        protected Ad(string adUnitId)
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

    public class BannerView : Ad
    {
        public AdSize Size { get; }
        public AdPosition Position { get; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
        {
            Size = adSize;
            Position = position;
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

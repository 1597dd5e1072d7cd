namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Defines an interface to global mobile ads functionality.
    public interface IMobileAdsClient
    {
        // Initializes the plugin.
        void Initialize(string appId);

        // Sets the device volume for app.
        void SetApplicationVolume(float volume);

        // Sets whether the app has muted all audio.
        void SetApplicationMuted(bool muted);

        // Sets whether the app pauses when entering the background on iOS.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}

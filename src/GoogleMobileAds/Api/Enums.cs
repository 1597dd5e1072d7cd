namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum
    /// providing options for an ad position.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// An enum
    /// providing options for a gender.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// An enum
    /// providing options for native custom format ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate is the only value and matches OnCustomNativeTemplateAdLoaded in
        /// IAdLoaderClient.
        /// </summary>
        CustomTemplate,
    }
}

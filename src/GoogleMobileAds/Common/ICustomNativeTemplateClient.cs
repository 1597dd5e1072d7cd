using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines the interface to the platform-specific custom native ads.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template ID of this ad.
        string GetTemplateId();

        // Returns the data for the image with the given key.
        byte[] GetImageByteArray(string key);

        // Returns a list of keys corresponding to the custom asset functions that
        // return non-null values.
        List<string> GetAvailableAssetNames();

        // Returns the text for the given key.
        string GetText(string key);

        // Informs the publisher that a click to one of the ad's assets occurred.
        void PerformClick(string assetName);

        // Records an impression for the custom native ad.
        void RecordImpression();
    }
}

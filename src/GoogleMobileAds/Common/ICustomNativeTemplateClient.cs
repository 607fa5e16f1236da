using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common {
    using Api;

    /// <summary>
    /// Platform client behind one loaded custom template ad; asset keys come from
    /// GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient {

        // Returns the ID of the template's format.
        String GetTemplateId();

        // Returns the requested image byte array from the ad.
        Byte[] GetImageByteArray(String key);

        // Returns a list of available asset names in the ad.
        List<String> GetAvailableAssetNames();

        // Returns the requested text data from the ad.
        String GetText(String key);

        // Performs a click on the native ad.
        void PerformClick(String assetName);

        // Records an impression on the native ad.
        void RecordImpression();
    }
}

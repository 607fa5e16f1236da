using System;

namespace GoogleMobileAds.Common {
    using Api;

    // The client that loads Native ads.
    public interface IAdLoaderClient {

        /// <summary>
        /// Raised when a LoadAd request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Load a native ad.
        void LoadAd(AdRequest request);
    }
}

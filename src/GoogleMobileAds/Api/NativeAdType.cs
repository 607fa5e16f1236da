/*
 * Native ad kinds a loader can ask for; CustomTemplate is the only value and equals 0.
 */
namespace GoogleMobileAds.Api {
    public enum NativeAdType : int {
        CustomTemplate,
    };
}

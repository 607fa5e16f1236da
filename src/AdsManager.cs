/*
 * Keeps one persistent ad controller that drives Google Mobile Ads banners and interstitials, with
 * Unity Ads as a video fallback. Awake keeps a single instance across scene loads. Start
 * initializes both SDKs, creates a hidden default banner and requests the first interstitial. Each
 * banner method hides the current view and replaces the static bannerView with a new one at the
 * chosen position and size. Showing an interstitial immediately requests the next one, and a
 * failed load is retried after 15 seconds while the device has network access.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

    /// <summary>
    /// These statics hold the one current banner and interstitial, and ElneRexAds reaches them by
    /// finding this component with FindObjectOfType.
    /// </summary>
    private static BannerView bannerView;
    private static InterstitialAd interstitial;

    public static AdsManager instance;

    void Awake()
    {
        // Any copy created after the first is destroyed at once, so the DontDestroyOnLoad instance
        // stays the only one.
        if(instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        // This reads the static ids that ElneRexAds.Awake fills, so that Awake must run before
        // this Start.
        MobileAds.Initialize(ElneRexAds.app_id);
        Banner_Default();
        Advertisement.Initialize(ElneRexAds.unity_ad_id);
        Load_Interstitial();
    }

    public void Banner_Top_Smart()
    {
        // This only hides the old view before the field is pointed at the new one. bannerView must
        // already exist, and Banner_Default in Start provides it.
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.SmartBanner, AdPosition.Top);
        // The request carries the max_ad_content_rating extra set to T, the same as every other
        // request in this class.
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }

    public void Banner_Bottom_Smart()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }

    public void Banner_Top_Left()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.TopLeft);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }
    public void Banner_Top_Right()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.TopRight);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }
    public void Banner_Top_Center()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }
    public void Banner_Bottom_Left()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.BottomLeft);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }
    public void Banner_Bottom_Center()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }
    public void Banner_Bottom_Right()
    {
        bannerView.Hide();
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.BottomRight);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
    }
    public void Hide_Banner()
    {
        bannerView.Hide();
    }

    public void Banner_Default()
    {
        // Loads a top-left banner and hides it right away, so a view exists for later Hide calls
        // and banner switches without one being shown.
        bannerView = new BannerView(ElneRexAds.banner_id, AdSize.Banner, AdPosition.TopLeft);
        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        bannerView.LoadAd(request);
        bannerView.Hide();
    }


    public void Load_Interstitial()
    {
        // Each call builds a new InterstitialAd and wires its handlers, so the previous object is
        // replaced rather than reloaded.
        interstitial = new InterstitialAd(ElneRexAds.interstatial_id);
        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleOnAdOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleOnAdClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        AdRequest request = new AdRequest
      .Builder().AddExtra("max_ad_content_rating", "T").Build();
        interstitial.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
        // A retry happens only when some network is reachable. Offline failures stop here until
        // something calls Load_Interstitial again.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Debug.Log("Internet connected");
            StartCoroutine(Reload_Call_Inter());
        }
    }

    public IEnumerator Reload_Call_Inter()
    {
        // WaitForSeconds counts scaled time, so the 15 seconds stretch or shrink with
        // Time.timeScale.
        yield return new WaitForSeconds(15.0f);
        Load_Interstitial();
    }

    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeavingApplication event received");
    }

    public void show_interstatial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // The next ad is requested right after Show so that a later call finds a fresh one.
            // From here on, the field refers to the new ad, which is still loading.
            Load_Interstitial();
        }
        else
        {
            Show_Unity_Video_Ad();
        }
    }

    public void Show_Unity_Video_Ad()
    {
        // When no Unity ad is ready either, nothing is shown.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}

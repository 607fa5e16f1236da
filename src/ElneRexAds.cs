/*
 * Holds ad IDs set in the Inspector and exposes static helpers that forward banner and
 * interstitial requests to the AdsManager in the scene. Awake copies the Android IDs into the
 * statics that AdsManager and the rewarded button read. Each helper looks the manager up with
 * FindObjectOfType on every call rather than caching it.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class ElneRexAds : MonoBehaviour {

    [Header("Android Ad IDs")]
    public string AndroidAppID;
    public string AndroidBannerID;
    public string AndroidInterstatialID;
    public string AndroidRewardedID;

    [Header("IOS Ad IDs")]
    public string IOSAppID;
    public string IOSBannerID;
    public string IOSInterstatialID;
    public string IOSRewardedID;

    [Header("Unity ADs IDs")]
    public string UnityAndroidID;
    public string UnityIOS_ID;


    public static string app_id;    
    public static string banner_id;
    public static string interstatial_id;
    public static string rewarded_id;
    public static string unity_ad_id;
   
    /// <summary>
    /// Only the Android fields are copied. The values are static, so they outlive this object, and
    /// the last Awake to run decides them.
    /// </summary>
    void Awake()
    {
        app_id = AndroidAppID;
        banner_id = AndroidBannerID;
        interstatial_id = AndroidInterstatialID;
        rewarded_id = AndroidRewardedID;
        unity_ad_id = UnityAndroidID;

    }

    /// <summary>
    /// Names a banner placement for ShowBanner, and each value maps to one AdsManager method.
    /// </summary>
    public enum BannerPosition
    {
        TopSmart, BottomSmart,
        TopLeft, TopCcenter, TopRight,
        BottomLeft, BottomRight, BottomCenter
    }


    public static void ShowBanner(BannerPosition pos)
    {
        switch (pos)
        {
            case BannerPosition.TopSmart:
                FindObjectOfType<AdsManager> ().Banner_Top_Smart ();
                break;

            case BannerPosition.BottomSmart:
                FindObjectOfType<AdsManager> ().Banner_Bottom_Smart ();
                break;

            case BannerPosition.TopLeft:
                FindObjectOfType<AdsManager> ().Banner_Top_Left ();
                break;

            case BannerPosition.TopRight:
                FindObjectOfType<AdsManager> ().Banner_Top_Right ();
                break;

            case BannerPosition.TopCcenter:
                FindObjectOfType<AdsManager> ().Banner_Top_Center ();
                break;

            case BannerPosition.BottomLeft:
                FindObjectOfType<AdsManager> ().Banner_Bottom_Left ();
                break;

            case BannerPosition.BottomRight:
                FindObjectOfType<AdsManager> ().Banner_Bottom_Right ();
                break;

            case BannerPosition.BottomCenter:
                FindObjectOfType<AdsManager> ().Banner_Bottom_Center ();
                break;

			// Every enum member has its own case, so only a cast value outside the enum reaches
			// this branch, and it just logs.
			default:
           
            Debug.Log("Default Banner");
                break;

        }

    }


    public static void Hide_Banner(){

        // The banner is hidden, not removed, and a later ShowBanner call hides it again before
        // creating a new view.
        FindObjectOfType<AdsManager> ().Hide_Banner ();
    }

    public static void Show_Interstatial()
    {
        FindObjectOfType<AdsManager> ().show_interstatial ();
    }

    public static void Show_Unity_video_Ad () {
        FindObjectOfType<AdsManager> ().Show_Unity_Video_Ad ();
    }

}

/*
 * Turns a UI button into one that is unlocked by watching a rewarded video, with the unlock stored
 * in PlayerPrefs under the GameObject's name. Start requests a Google rewarded video, or removes
 * this component at once if the flag is already saved. Update enables the button only while a
 * Unity Ads placement or the Google video is ready, and it swaps the icon to match. A click plays
 * the Google video when it is loaded and the Unity placement otherwise. Both paths report into
 * HandleShowResult, where a finished view saves the flag and removes this component.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

using GoogleMobileAds;
using GoogleMobileAds.Api;

 
 
[RequireComponent (typeof (Button))]
public class ElneRex_Rewarded_Canvas : MonoBehaviour
{
 
 


    RewardBasedVideoAd rewardBasedVideo ;
    string placementId = "rewardedVideo";

    Button myButton;

    public GameObject videoIcon;
    Sprite videoIconSprite;
    public Sprite lockIcon;
    bool has_requested;

    void Start () {

        // RewardBasedVideoAd.Instance is one shared object, so the handler added here stays until
        // OnDestroy removes it.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;

        RequestRewardBasedVideo ();

        myButton = GetComponent<Button> ();
        videoIconSprite = videoIcon.GetComponent<Image> ().sprite;

        // Buttons with the same GameObject name share one saved flag.
        if (PlayerPrefs.GetInt (gameObject.name) == 1) {
            myButton.onClick.RemoveListener (ShowAd);
            Destroy (this);
            Destroy (videoIcon);
            myButton.interactable = true;
            return;
        }

        if (myButton) {
            myButton.onClick.AddListener (ShowAd);
        }
    }
 
    void Update () {
        if (myButton) 
        {
            myButton.interactable = (Advertisement.IsReady(placementId) || rewardBasedVideo.IsLoaded());
            if (myButton.interactable == true)
            {
                videoIcon.GetComponent<Image>().sprite = videoIconSprite;
            }
            else
            {
                videoIcon.GetComponent<Image>().sprite = lockIcon;
            }
        }
    }

    void RequestRewardBasedVideo() {
        AdRequest request = new AdRequest.Builder ().AddExtra ("max_ad_content_rating", "T").Build ();
      rewardBasedVideo .LoadAd (request, ElneRexAds.rewarded_id);
        has_requested = true;
    }

    void ShowAd()
    {
        if (rewardBasedVideo.IsLoaded()) {
            // On the Google path, the unlock waits for the video's reward.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Handlers are added for each showing and removed on close, so repeated clicks do not
            // stack them on the shared instance.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.Show ();

        } else {

            // Otherwise the Unity placement is shown, and its outcome arrives in HandleShowResult.
            ShowOptions options = new ShowOptions ();
            options.resultCallback = HandleShowResult;

            Advertisement.Show (placementId, options);
        }
    }

    void HandleRewardBasedVideoRewarded (object sender, Reward args) {
        // A granted Google reward counts as a finished Unity view, so both paths share one unlock
        // routine.
        HandleShowResult (ShowResult.Finished);
    }

    void HandleRewardBasedVideoClosed (object sender, System.EventArgs args) {
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }

    void HandleShowResult (ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log ("-----------------------------Video completed - Offer a reward to the player-----------------------");
                PlayerPrefs.SetInt (gameObject.name, 1);
                myButton.onClick.RemoveListener (ShowAd);
                // Removing the component stops Update, so the interactable value set below is not
                // changed again.
                Destroy (this);
                Destroy (videoIcon);
                myButton.interactable = true;
                break;

            case ShowResult.Skipped:
                Debug.LogWarning ("------------------------Video was skipped - Do NOT reward the player-------------------------------");
                break;

            case ShowResult.Failed:
                Debug.LogError ("---------------------------------Video failed to show-------------------------------------");
                break;
        }
    }

   
   
    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        // A new request goes out at once, with no delay, after every failed load.
        RequestRewardBasedVideo();
    }

    void OnDestroy () {
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
    }

}

/*
 * Keeps an item locked until the player watches a rewarded video. It offers a Google Mobile Ads
 * rewarded video first and a Unity Ads placement second, or plays a pop-up animation when neither
 * is ready. An unlock is saved in PlayerPrefs under the GameObject's name, and Start applies it at
 * once on later loads. Update tints the item and swaps its icon each frame to show whether any ad
 * is ready. Both ad paths end in HandleShowResult, which on a finished video removes this
 * component and enables the collider and tk2dButton.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using DG.Tweening;
using GoogleMobileAds.Api;

public class ElneRex_Rewarded_tk2d : MonoBehaviour
{
    /////////Reward Video
    RewardBasedVideoAd rewardBasedVideo2;
    private SpriteRenderer gameObjectRenderer;
    private BoxCollider myBoxCollider;

    public Sprite lockIcon;
    public GameObject RewardedPopUp;
    public GameObject videoIcon;
    /// <summary>
    /// This is the icon's own sprite, kept so Update can swap back to it from lockIcon.
    /// </summary>
    private Sprite videoIconSprite;
    /// <summary>
    /// Set in Update from Unity Ads readiness and read by OnMouseDown.
    /// </summary>
    private bool adAvailable;
    private bool has_requested = false;

    private string placementId = "rewardedVideo";

    // Use this for initialization
    void Start ()
    {
        rewardBasedVideo2 = RewardBasedVideoAd.Instance;
        rewardBasedVideo2.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        RequestRewardBasedVideo();

        gameObjectRenderer = GetComponent<SpriteRenderer>();
        myBoxCollider = GetComponent<BoxCollider>();
        videoIconSprite = videoIcon.GetComponent<SpriteRenderer>().sprite;

        // GetInt returns 0 when the key has never been saved, so only a previously finished video
        // unlocks the item here.
        if (PlayerPrefs.GetInt(this.gameObject.name) == 1)
        {
            // Destroy is deferred to the end of the frame, so the remaining unlock steps below
            // still run.
            Destroy(GetComponent<ElneRex_Rewarded_tk2d>());
            gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
            Destroy(videoIcon);
            videoIcon = null;
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<tk2dButton>().enabled = true;
        }
    }

    private void RequestRewardBasedVideo()
    {
        // The max_ad_content_rating value T asks AdMob for ads rated for teens or below.
        AdRequest request = new AdRequest.Builder().AddExtra("max_ad_content_rating", "T").Build();
        rewardBasedVideo2.LoadAd(request, ElneRexAds.rewarded_id);
        has_requested = true;
    }
    private void OnMouseDown()
    {
        Debug.Log("Clicked");

        if (has_requested && rewardBasedVideo2.IsLoaded())
        {
            // The handlers are added only for this showing and removed in
            // HandleRewardBasedVideoClosed, so repeated clicks do not stack them.
            rewardBasedVideo2.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo2.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo2.Show();
        }
        else if (adAvailable)
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(placementId, options);
        }
        else
        {
            RewardedPopUp.GetComponent<Animator>().enabled = true;
            // Rebind resets the Animator so that RewardedPop starts again from its first frame.
            RewardedPopUp.GetComponent<Animator>().Rebind();
            RewardedPopUp.GetComponent<Animator>().Play("RewardedPop");
        }
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // A Google reward is treated as a finished Unity Ads video, so both ad paths share one
        // unlock routine.
        HandleShowResult(ShowResult.Finished);
    }

    private void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        rewardBasedVideo2.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo2.OnAdClosed -= HandleRewardBasedVideoClosed;
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("-----------------------------Video completed - Offer a reward to the player-----------------------");

                PlayerPrefs.SetInt(this.gameObject.name, 1);

                Destroy(GetComponent<ElneRex_Rewarded_tk2d>());
                gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
                Destroy(videoIcon);
                videoIcon = null;
                GetComponent<BoxCollider>().enabled = true;
                GetComponent<tk2dButton>().enabled = true;
                break;

            case ShowResult.Skipped:
                Debug.LogWarning("------------------------Video was skipped - Do NOT reward the player-------------------------------");
                break;

            case ShowResult.Failed:
                Debug.LogError("---------------------------------Video failed to show-------------------------------------");
                break;
        }
    }

    void Update()
    {
        // A destroyed or null videoIcon tests false, so once the item is unlocked it stops being
        // polled.
        if (myBoxCollider && videoIcon)
        {
            adAvailable = Advertisement.IsReady(placementId);
            if (adAvailable == false && rewardBasedVideo2.IsLoaded() == false)
            {
                videoIcon.GetComponent<SpriteRenderer>().sprite = lockIcon;
                // 60/255 is about 0.235 and 50/255 about 0.196, a dark tint that marks the item as
                // unavailable.
                gameObjectRenderer.color = new Color((60f/255f), (50f/255f), (50f/255f), 1f);
            }
            else
            {
                videoIcon.GetComponent<SpriteRenderer>().sprite = videoIconSprite;
                gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        // Another load is requested right away, so loading retries after every failure.
        RequestRewardBasedVideo();
    }

    private void OnDestroy()
    {
        // Removes the handler from the shared singleton so it is not called on a destroyed
        // component.
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
    }
}

/*
 * Sets up the glitter step: it clears CheckGli and FlavColor, jumps the bowl in and then the green
 * bottle, and shows or hides the banner ad. Next marks the step as done by setting CheckGli and
 * clearing CheckHalo, then loads scene 9. Escape loads scene 14.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Gliscript : MonoBehaviour {

    public List<Vector2> PSTS;
    public Sprite[] Bottles;
    public Sprite[] Colors;


    // Use this for initialization
    void Start () {

        GameManager.Instance.CheckGli = false;
        GameManager.Instance.FlavColor = 0;

        GameObject.Find("bowl").transform.DOJump(new Vector2(-2.7f, 0), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
        // The half-second delay starts the bottle's jump when the bowl's jump ends.
        GameObject.Find("GreenBottle").transform.DOJump(new Vector2(3.3f, 0), 0.5f, 1, 0.5f).SetEase(Ease.Linear).SetDelay(0.5f);

        // GetInt returns 0 for a missing key, so the banner shows unless ShowAds1 was stored as
        // nonzero.
        if (PlayerPrefs.GetInt("ShowAds1") == 0)
        {
            ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
        }
        else
        {
            ElneRexAds.Hide_Banner();

        }

    }
	void Next()
    {
        GameManager.Instance.CheckGli = true;
        GameManager.Instance.CheckHalo = false;
        Application.LoadLevel(09);
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(14);
        }
    }
}

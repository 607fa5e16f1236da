/*
 * Jumps the first two Items to the first two MoveStp points, 0.4s apart, and shows or hides the
 * banner based on the ShowAds1 preference. Its scene-loading handlers include one that sets the
 * ChoclateSlime flag before loading scene 9.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class Halomixing : MonoBehaviour
{
    public List<Vector2> MoveStp = new List<Vector2>();
    public GameObject[] Items;
    void Start()
    {

        // Items and MoveStp each need at least two entries, or indexing throws.
        Items[0].transform.DOJump(MoveStp[0], 2f, 1, 0.5f).SetEase(Ease.Linear).SetDelay(0.2f);
        Items[1].transform.DOJump(MoveStp[1], 2f, 1, 0.5f).SetEase(Ease.Linear).SetDelay(0.6f);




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

        Application.LoadLevel(11);


    }
    void NextMermaid()
    {
        Application.LoadLevel(Application.loadedLevel + 1);

    }
    void NextMerMaid()
    {
        GameManager.Instance.ChoclateSlime = true;
        Application.LoadLevel(9);

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {

            Application.LoadLevel(14);
        }

    }


}

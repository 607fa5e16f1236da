/*
 * Shows the bottom banner when the ShowAds1 preference is 0 and hides it otherwise, then routes
 * selections to scenes while setting GameManager's HandActivityBool.
 */
using UnityEngine;

public class HandActivitySelection: MonoBehaviour
{
    void Start()
    {

        if (PlayerPrefs.GetInt("ShowAds1") == 0)
        {

            ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
        }
        else
        {
            ElneRexAds.Hide_Banner();
        }
    }

    /// <summary>
    /// Select 1 sets HandActivityBool and loads scene 8, and 2 clears it and goes back one build
    /// index. Any other value does nothing.
    /// </summary>
    void Level(int Select)
    {
        if (Select == 1)
        {
            GameManager.Instance.HandActivityBool=true;
            Application.LoadLevel(8);
        }
        if (Select == 2)
        {
                GameManager.Instance.HandActivityBool=false;
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
    /// <summary>
    /// Same as Level, except that 2 loads scene 19.
    /// </summary>
    void Level1(int Select)
    {
        if (Select == 1)
        {
            GameManager.Instance.HandActivityBool=true;
            Application.LoadLevel(8);
        }
        if (Select == 2)
        {
                GameManager.Instance.HandActivityBool=false;
            Application.LoadLevel(19);
        }
    }

    void Ho()
    {
        Application.LoadLevel("1.Selection");
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))

        {
            Application.LoadLevel(14);
        }

    }

}

/*
 * Configures an activity menu from GameManager.Instance flags and changes scenes on request. Start
 * checks each flag separately, so several can apply in one load, and then shows or hides the
 * banner through ElneRexAds. Level and Level1 map a choice number to a scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class ActivitySelection : MonoBehaviour
{
    public GameObject[] OneActivity;
    public GameObject Items;
    public GameObject[] MagnetBubble;
    public List<Vector2> Psts;
    public GameObject Watermelon;
    public GameObject[] RemainActivities;

    private void Start()
    {
        if (GameManager.Instance.WaterMelon == true)
        {
            Watermelon.SetActive(true);
            RemainActivities[0].SetActive(false);
            RemainActivities[1].SetActive(false);
        }
        if (GameManager.Instance.MagnetMain == true)
        {
            MagnetBubble[0].SetActive(true);
            MagnetBubble[1].SetActive(false);
        }
        if (GameManager.Instance.ToiletBool == true)
        {
            OneActivity[0].SetActive(false);
            OneActivity[1].SetActive(false);
        }
        if (GameManager.Instance.FloralSlime == true)
        {
            Destroy(GameObject.Find("BubbleScene"));
            // Each Vector2 gains a z of 0, so Psts[1] yields a scale whose z is 0, and Psts needs
            // at least two entries.
            Items.transform.position = Psts[0];
            Items.transform.localScale = Psts[1];
        }


        // GetInt returns 0 for a missing key, so the banner shows until ShowAds1 is saved as a
        // nonzero value.
        if (PlayerPrefs.GetInt("ShowAds1") == 0)
        {
            ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
        }
        else
        {
            ElneRexAds.Hide_Banner();
        }
    }

    void Level(int Select)
    {
        // Choice 1 hands 7 to the loading scene through a static field, choice 2 loads build index
        // 7 directly, and any other number not handled below loads nothing.
        if (Select == 1)
        {
            LoadingScene.SceneNumber = 7;
            SceneManager.LoadScene("LoadingScene");
        }
        if (Select == 2)
            Application.LoadLevel(7);
        if (Select == 3)
            Application.LoadLevel(13);
        if (Select == 4)
            Application.LoadLevel(29);
        if (Select == 5)
            Application.LoadLevel(25);

    }

    void Level1(int Select)
    {
        if (Select == 1)
        {
            LoadingScene.SceneNumber = 7;
            SceneManager.LoadScene("LoadingScene");
        }
        if (Select == 2)
            Application.LoadLevel(7);
        if (Select == 3)
            Application.LoadLevel(36);
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so the load is requested on each of those
        // frames.
        if (Input.GetKey(KeyCode.Escape))
            Application.LoadLevel(14);
    }
}

/*
 * Picks GameManager.ColorVal from whichever slime flag is set, marks checkhand, shows the matching
 * Layers sprite on the Flav object and sets the top banner from ShowAds1. Button handlers load the
 * selection scene, open the app's store page or reload the current scene, and Escape loads scene
 * 9.
 */
using UnityEngine;

public class handScript:MonoBehaviour
{
    public Sprite[] handss;
    public Sprite[] Layers;
    public GameObject[] handsprefab;
    public GameObject ToiletThings;

    void Start()
    {
        // The checks run in order and later ones overwrite earlier ones, so FloralSlime wins when
        // several flags are set. For example, CheckHalo and FloralSlime both true gives 10. If no
        // flag is set, ColorVal keeps its previous value.
        if (GameManager.Instance.MagnetMain)
        {
            GameManager.Instance.ColorVal = 11;
        }
        if (GameManager.Instance.ChoclateSlime)
        {
            GameManager.Instance.ColorVal = 9;

        }
        if (GameManager.Instance.MermaidSlime)
        {
            GameManager.Instance.ColorVal = 8;

        }
        if (GameManager.Instance.CheckGli)
        {
            GameManager.Instance.ColorVal = 7;

        }

        if (GameManager.Instance.CheckHalo)
        {
            GameManager.Instance.ColorVal = 4;

        }
        if (GameManager.Instance.FloralSlime)
        {
            GameManager.Instance.ColorVal = 10;
        }
        GameManager.Instance.checkhand = true;

        GameObject.Find("Flav").GetComponent<SpriteRenderer>().sprite = Layers[GameManager.Instance.ColorVal];



        if (PlayerPrefs.GetInt("ShowAds1") == 0)
        {

            ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.TopSmart);
        }
        else
        {
            ElneRexAds.Hide_Banner();
        }




    }

    void N()
    {
        Application.LoadLevel(9);
    }
    void Btn(int Select)
    {
        if (Select == 1)
        {
            Application.LoadLevel("1.Selection");
        }
        if (Select == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
        if (Select == 3)
        {
            Application.LoadLevel(Application.loadedLevel);

        }

    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(9);
        }

    }
}

/*
 * Sets up a slime scene: picks a colour index from GameManager flags, shows the matching sprite
 * and gives EatScript4 the matching prefab, then zooms the tk2d camera in and fades a cover sprite
 * out. Awake publishes this as a static instance, which DotObj uses to reach dots and Hand. Escape
 * returns to scene index 9.
 */
using UnityEngine;
using System.Collections;
using elnerex_namespace;
using UnityEngine.SceneManagement;


public class DotsPlay : MonoBehaviour {

    public GameObject[] dots;
    public GameObject Hand;

    public static DotsPlay instance;
    public Sprite[] Colors;

    public GameObject b_bg;
	public Camera Cam;
	public GameObject ToiletThings;
    public GameObject[] WaterMelonpoke;
	void Awake()
    {
        instance = this;
    }

    bool isFading = true;



    // Use this for initialization
    void Start ()
    {
        Debug.Log("" + GameManager.Instance.ColorVal);
        // Flags are checked in order and each overwrites ColorVal, so the last true one wins. With
        // CheckHalo and FloralSlime both set, ColorVal ends at 10, not 4. dots and Colors need
        // more entries than the chosen index.
        if(GameManager.Instance.MagnetMain)
        {
            GameManager.Instance.ColorVal = 11;
        }
        if(GameManager.Instance.ChoclateSlime)
        {
            GameManager.Instance.ColorVal = 9;

        }
        if(GameManager.Instance.MermaidSlime)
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
		if (GameManager.Instance.FloralSlime) {
			GameManager.Instance.ColorVal = 10;
		}
		if(GameManager.Instance.WaterMelon)
		{
			GameManager.Instance.ColorVal = 12;
            // The watermelon case swaps these two objects and skips the "Color" sprite, so Colors
            // needs no entry at 12 but dots does.
            WaterMelonpoke[0].SetActive(false);
            WaterMelonpoke[1].SetActive(true);
            FindObjectOfType<EatScript4>().PokingObject = dots[GameManager.Instance.ColorVal];

		}
        else
        {
            GameObject.Find("Color").GetComponent<SpriteRenderer>().sprite = Colors[GameManager.Instance.ColorVal];
            FindObjectOfType<EatScript4>().PokingObject = dots[GameManager.Instance.ColorVal];
        }
        StartCoroutine(ZoomIn());
        ElneRexAds.Hide_Banner();
    }
    IEnumerator ZoomIn()
	{
		// Two steps 0.1 s apart raise ZoomFactor by 1.0 in total.
		for (int i = 0; i < 2; i++) {
			yield return new WaitForSeconds (0.1f);
			Cam.GetComponent<tk2dCamera>().ZoomFactor += 0.5f;
		}
	}
    void Next()
    {
        Application.LoadLevel(9);
    }
    /// <summary>
    /// Select 1 opens the selection scene, 2 opens the app's store page by its identifier, 3
    /// reloads this scene; other values do nothing.
    /// </summary>
    void Btn(int Select)
    {
        if(Select == 1)
        {
            Application.LoadLevel("1.Selection");
        }
        if(Select == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
        if(Select == 3)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    void Update ()
    {
        if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (9);
		}

        if (isFading)
        {

            b_bg.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, b_bg.GetComponent<SpriteRenderer>().color.a - 0.01f);

            if (b_bg.GetComponent<SpriteRenderer>().color.a <= 0)
                isFading = false;
        }
    }
}

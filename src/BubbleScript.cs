/*
 * Sets up a hold-to-stretch minigame. Start chooses ColorVal from the GameManager slime flags and
 * shows the matching base and bubble sprites. BtnDown sets A, and while A stays true, Update
 * enables the animator, loops the stretch sound and grows the Img fill every frame. Btn puts
 * everything back to its starting state and plays the fail sound. Btn1 handles scene navigation.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
public class BubbleScript : MonoBehaviour
{
    /// <summary>
    /// Set by BtnDown and cleared by Btn. While it is true, Update advances the fill each frame.
    /// </summary>
    public bool A = false;
    public bool B = false;
    public GameObject Img;
    private float fillamount;
    public Sprite[] Bubblesss;
    public Sprite[] Basee;
    // Use this for initialization
    void Start()
    {

        // The checks run in sequence, so a later flag overrides an earlier one: if CheckHalo is
        // set, it wins. If no flag is set, ColorVal keeps its stored value.
        if (GameManager.Instance.ChoclateSlime)
        {
            GameManager.Instance.ColorVal = 7;
        }

        if (GameManager.Instance.MermaidSlime)
        {
            GameManager.Instance.ColorVal = 0;
        }

        if (GameManager.Instance.CheckGli)
        {
            GameManager.Instance.ColorVal = 8;
        }
        if (GameManager.Instance.CheckHalo)
        {
            GameManager.Instance.ColorVal = 4;
        }

        // ColorVal indexes both arrays, so each needs at least nine entries to cover the value 8.
        GameObject.Find("BaseFlav").GetComponent<SpriteRenderer>().sprite = Basee[GameManager.Instance.ColorVal];
        GameObject.Find("Bubble").GetComponent<SpriteRenderer>().sprite = Bubblesss[GameManager.Instance.ColorVal];
        ElneRexAds.Hide_Banner();
    }
    void BtnDown()
    {
        A = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;

        Anistart();

    }
    void BtnDown1()
    {
        B = true;
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;


    }
    void Btn(int Select)
    {
        A = false;
        B = false;
        // A zero-duration fade hides the bubble at once.
        GameObject.Find("Bubble").GetComponent<SpriteRenderer>().DOFade(0, 0);
        GameObject.Find("Ani").GetComponent<Animator>().enabled = false;
        GameObject.Find("stretch").GetComponent<AudioSource>().Stop();
        // Rebind returns the animator to its default pose, so the next hold starts the animation
        // from the beginning.
        GameObject.Find("Ani").GetComponent<Animator>().Rebind();
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        fillamount = 0;
        Img.GetComponent<Image>().fillAmount = fillamount;
        GameObject.Find("Fail").GetComponent<AudioSource>().Play();
    }
    void Anistart()
    {
    }
    void Btn1(int Select1)
    {
        // 1 loads the "1.Selection" scene, 2 opens the store page for this app's identifier, and 3
        // reloads the current level.
        if (Select1 == 1)
        {
            Application.LoadLevel("1.Selection");
        }
        if (Select1 == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
        if (Select1 == 3)
        {
            Application.LoadLevel(Application.loadedLevel);
        }

    }
    // Update is called once per frame
    void Update()
    {
        if (A)
        {
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;

            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;

            GameObject.Find("Ani").GetComponent<Animator>().enabled = true;

            // The fill grows by 0.0043 per frame, so reaching 1.0 takes about 233 frames, roughly
            // 3.9 s at 60 fps. The rate depends on frame rate.
            fillamount += (0.0043f);
            Img.GetComponent<Image>().fillAmount = fillamount;
            if (!GameObject.Find("stretch").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("stretch").GetComponent<AudioSource>().Play();
            }

        }
        // GetKey is true on every frame the key is held, so this triggers a load of build index 14
        // on each of those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(14);
        }
    }
}

/*
 * Sets up the stretch scene's two slime layers at scene start and resets the power count that
 * DragBounds1 raises. The sprites come either from the hand-activity arrays, indexed by
 * HandActivityNumber, or from the color arrays, indexed by a ColorVal chosen from GameManager
 * flags. BtnCall slides the next button in once DragBounds1 reports the break.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StretchScript : MonoBehaviour
{

    public Sprite[] Left;
    public Sprite[] Right;
    public Sprite[] MoreSlimeLeft;
    public Sprite[] MoreSlimeRight;
    public Sprite WaterMelon;
    public GameObject[] WatermelonParts;
    // Start is called before the first frame update
    void Start()
    {
        // Each visit starts its stretch count afresh.
        GameManager.Instance.countMaxPower = 0;

        // Hand activity skips the flag checks and leaves ColorVal unchanged; both arrays need an
        // entry at HandActivityNumber.
        if (GameManager.Instance.HandActivityBool)
        {
            GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().sprite = MoreSlimeRight[GameManager.Instance.HandActivityNumber];
            GameObject.Find("MBMix3").GetComponent<SpriteRenderer>().sprite = MoreSlimeLeft[GameManager.Instance.HandActivityNumber];
        }
        else
        {
            // Later checks overwrite earlier ones, so with both MermaidSlime and WaterMelon set,
            // ColorVal ends at 11. With no flag set, ColorVal keeps whatever value it already had.
            if (GameManager.Instance.MagnetMain)
            {
                GameManager.Instance.ColorVal = 10;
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
            if (GameManager.Instance.WaterMelon)
            {
                GameManager.Instance.ColorVal = 11;
                // A zero-duration DOFade makes both hands and their first children transparent at
                // once; together with destroying HandBtn, this hides the hands for the watermelon
                // variant.
                GameObject.Find("HandL1").GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                GameObject.Find("HandR2").GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                GameObject.Find("HandL1").transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                GameObject.Find("HandR2").transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(0f, 0f);
                WatermelonParts[0].SetActive(true);
                WatermelonParts[1].SetActive(true);
                Destroy(GameObject.Find("HandBtn"));
            }
            // Here MBMix1 takes its sprite from Left and MBMix3 from Right, the reverse of the
            // hand-activity pairing. Left and Right need at least ColorVal + 1 entries, which
            // means twelve for the watermelon value.
            GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().sprite = Left[GameManager.Instance.ColorVal];
            GameObject.Find("MBMix3").GetComponent<SpriteRenderer>().sprite = Right[GameManager.Instance.ColorVal];
        }

    }

    /// <summary>
    /// Called by DragBounds1 when the slime breaks: brings the "next" button in.
    /// </summary>
    public void BtnCall()
    {
        // DOMoveX tweens only the world x, to 4 over one second; InOutBack dips back at the start
        // and overshoots before settling.
        GameObject.Find("next").transform.DOMoveX(4, 1).SetEase(Ease.InOutBack);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Runs the colour-picking step. On start it either picks colour 3 by itself for the squishy-toy
 * mode or scrolls the picker into view. Colors applies the player's choice, stores the index in
 * GameManager.ColorVal for later scenes and removes the picker.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MixingFlavour : MonoBehaviour
{
    public Sprite[] Coler;
    public Sprite[] Drops;
    public GameObject CanvasOff;
    public GameObject ToiletThings;

    private int SaveColor;

    void Start()
    {
        GameObject.Find("frypan").transform.DOJump(new Vector2(0, -0.59f), 2, 1, 1f, false).SetEase(Ease.Linear);

        if (GameManager.Instance.SquishyToy == true)
        {

            SquishyScenepart();

        }
        else
        {
            StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 1, 0, 2));
        }

        ElneRexAds.Hide_Banner();

    }


    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);
        float t = 0.0f;
        while (t < 1.0)
        {

            // With duration 2, t grows by half of each frame's time and reaches 1 after about 2 s.
            // Mathf.Lerp clamps t, so an overshoot on the last frame still ends exactly at
            // endPosition.
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;

        }

    }

    public void Colors(int select)
    {
        GameManager.Instance.ColorVal = select;

        elnerex_namespace.elnerex.click();

        // Coler and Drops are read at the same index, so both arrays need an entry for every value
        // that can be selected.
        GameObject.Find("Flav").GetComponent<SpriteRenderer>().sprite = Coler[select];

        GameObject.Find("Color").GetComponent<SpriteRenderer>().sprite = Drops[select];

        GameObject.Find("Flav").transform.DOMoveX(4, 1).SetEase(Ease.InOutBack);

        // Removing the canvas ends the choice, so Colors can't run twice.
        Destroy(GameObject.Find("Canvas"));
    }

    void SquishyScenepart()
    {
        CanvasOff.SetActive(false);
        GameObject.Find("Flav").GetComponent<SpriteRenderer>().sprite = Coler[3];

        GameObject.Find("Color").GetComponent<SpriteRenderer>().sprite = Drops[3];

        GameObject.Find("Flav").transform.DOMoveX(4, 1).SetEase(Ease.InOutBack);

    }

    private void Next()
    {
        if (GameManager.Instance.SquishyToy == true)
        {
            Application.LoadLevel(27);
        }
        else
        {
            Application.LoadLevel(9);
        }


    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so the load is requested on each of those
        // frames.
        if (Input.GetKey(KeyCode.Escape))
        {

            Application.LoadLevel(14);

        }

    }


}

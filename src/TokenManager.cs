/*
 * Drives the token machine scene in order: the chosen character walks in, the machine buttons are
 * enabled, a country pick raises the token and makes it draggable, and a drop on the slot shows
 * the next button. iTween completion callbacks are named by string and sent to this object, so
 * renaming AnimatorStop or TokenDragActive breaks the chain without any error.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;



  public class TokenManager : MonoBehaviour
{
    public List<GameObject> Charcters;

    public GameObject Door1,
                Door2,
                Machine,
                Indicator,
                NextBt;
    public int CountryIndex;
    public int PrevSelectedChar;

    public static TokenManager instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        // EntranceManager.instance must already exist here; its index picks which Charcters entry
        // is shown and animated.
        PrevSelectedChar = EntranceManager.instance.CharRandIndex;
        Charcters[PrevSelectedChar].SetActive(true);
    }
    void Start()
    {
        CharEntrance();
    }


    void Update()
    {

    }

    void CharEntrance()
    {

        Charcters[PrevSelectedChar].GetComponent<Animator>().enabled = true;
        iTween.MoveTo(Charcters[PrevSelectedChar],
                   iTween.Hash("x", 1.89f, "y", -0.93f, "easetype", iTween.EaseType.linear, "time", 3f, "onComplete", "AnimatorStop", "onCompleteTarget", gameObject));
        iTween.ScaleTo(Charcters[PrevSelectedChar],
                  iTween.Hash("x", 0.55f, "y", 0.55f, "easetype", iTween.EaseType.linear, "time", 3f));
    }
    void AnimatorStop()
    {
        Charcters[PrevSelectedChar].GetComponent<Animator>().enabled = false;
        // The last child is skipped: with seven children, buttons 0 to 5 are enabled and child 6,
        // the part that is scaled and made draggable later, is left alone.
        for (int i = 0; i < Machine.transform.childCount - 1; i++)
        {

            Machine.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
        }
        GameObject.Find("TokenPressIndi").transform.GetChild(0).gameObject.SetActive(true);

    }

    public void CountrySelected(int countryIndex)
    {
        CountryIndex = countryIndex;

        // Stretches child 6 to y scale 2 over 2 seconds, and only then is it made draggable.
        iTween.ScaleTo(Machine.transform.GetChild(6).gameObject,
                      iTween.Hash("y", 2f, "easetype", iTween.EaseType.linear, "time", 2f, "onComplete", "TokenDragActive", "onCompleteTarget", gameObject));
        GameObject.Find("TokenPressIndi").transform.GetChild(0).gameObject.SetActive(false);

        for (int i = 0; i < Machine.transform.childCount - 1; i++)
        {

            Machine.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
        }
    }
    void TokenDragActive()
    {

        Machine.transform.GetChild(6).gameObject.AddComponent<Drag>();
        GameObject.Find("TokenIndicator").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void NextOn()
    {
        Indicator.SetActive(true);
        NextBt.SetActive(true);
    }
    public void NextClick(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
    }


}

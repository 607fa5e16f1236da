/*
 * Runs a makeup-choice screen with three categories: kit, lip and nail. On start it resets
 * GameManager.Makeupint, slides three buttons into place, and shows or hides the banner according
 * to a saved preference. Btn opens one category's panel, reveals its object, hides the buttons and
 * auto-scrolls the "PANEL" scroll view. A category handler (KitBtns, LipBtns or NailBtns) then
 * stores the chosen index in GameManager, swaps in sprites from the matching arrays, closes the
 * panel and jumps the object into place. MixingStop.StopMakeUp later uses that stored index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Makeupslime : MonoBehaviour
{

    /// <summary>
    /// BtnsObj's first three children are the buttons tweened in Start, so it needs at least three
    /// children.
    /// </summary>
    public GameObject BtnsObj , LipstickSurface;

    /// <summary>
    /// AllPanel and Objsss are both ordered kit, lip, nail, and every handler relies on that shared
    /// index order.
    /// </summary>
    public GameObject[] AllPanel;

    /// <summary>
    /// Kitssss, Lipss, LipssDown and Nialsss are indexed directly by the Select value passed to
    /// their handler, so they need an entry at every index a button can pass.
    /// </summary>
    public Sprite[] Kitssss , Kitsurface , Lipss , LipssDown , Nialsss , Nialsurface;
    public GameObject[] Objsss;
    void Start ()
    { 
 
        // Makeupint starts at 0 on this screen until a handler stores a choice.
        GameManager.Instance.Makeupint = 0;
 
        for (int i = 0; i < 3; i++)
        {
            // Each of children 0–2 tweens its local X to 4.1 over one second with an overshooting
            // ease.
            BtnsObj.transform.GetChild(i).gameObject.transform.DOLocalMoveX(4.1f, 1f).SetEase(Ease.InOutBack);
        }

        // GetInt returns 0 for a missing key, so the banner shows unless ShowAds1 was saved as
        // nonzero.
        if(PlayerPrefs.GetInt("ShowAds1") == 0)
        {
            ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
        }
        else
        {
            ElneRexAds.Hide_Banner();
        }
    }

    /// <summary>
    /// The coroutine waits half a second and then lerps both scroll axes together. Time grows by
    /// deltaTime/duration, so a duration of 2 takes about two seconds. Because Lerp clamps t to 1,
    /// the last frame lands exactly on endPosition even when time overshoots.
    /// </summary>
    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration) {
         
        yield return new WaitForSeconds(0.5f);
        print("L");
        float time = 0;
         
        while (time < 1) {
            time += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, time);  
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, time); 
            yield return null; 
        }
    }
    /// <summary>
    /// Select 1, 2 and 3 open panel index 0, 1 and 2 and reveal the matching object. Any other
    /// value changes no panel but still hides the buttons and starts the scroll.
    /// </summary>
    void Btn(int Select)
    {
        if (Select == 1)
        {
            AllPanel[0].SetActive(true);
            AllPanel[1].SetActive(false);
            AllPanel[2].SetActive(false);

            Objsss[0].SetActive(true);

        }
        if (Select == 2)
        {
            AllPanel[0].SetActive(false);
            AllPanel[1].SetActive(true);
            AllPanel[2].SetActive(false);
            Objsss[1].SetActive(true);
        }
        if (Select == 3 )
        {
            AllPanel[0].SetActive(false);
            AllPanel[1].SetActive(false);
            AllPanel[2].SetActive(true);
            Objsss[2].SetActive(true);

        }
        BtnsObj.SetActive(false);
        // GameObject.Find only finds active objects, so "PANEL" must be active here. Scrolling
        // runs from 1 to 0 over two seconds.
        StartCoroutine(AutoScroll(GameObject.Find("PANEL").GetComponent<ScrollRect>(), 1f, 0f, 2f));
        elnerex_namespace.elnerex.click();
    }
    public void LipBtns(int Select)
    {
        // Both GameManager fields get the same index. StopMakeUp looks up "Ani" + Makeupint, so an
        // index of 2 targets "Ani2".
        GameManager.Instance.Makeupint = Select;
        GameManager.Instance.ColorVal = Select;
        Objsss[1].GetComponent<SpriteRenderer>().sprite = Lipss[Select];
        // The lip object gets two sprites: the top one on itself and the LipssDown one on its
        // child 0.
        Objsss[1].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = LipssDown[Select];
        AllPanel[1].SetActive(false);

        // The object jumps to world (3.3, 0) with height 2, in one hop lasting 0.5 s.
        Objsss[1].transform.DOJump(new Vector2(3.3f, 0), 2f, 1, 0.5f).SetEase(Ease.Linear);

        elnerex_namespace.elnerex.click();
    }
    public void KitBtns(int Select)
    {


        GameManager.Instance.Makeupint = Select;

        GameManager.Instance.ColorVal = Select;

        
        // Unlike lip and nail, the kit sprite goes on child 0 of the object rather than on the
        // object itself.
        Objsss[0].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Kitssss[Select];
        AllPanel[0].SetActive(false);

        Objsss[0].transform.DOJump(new Vector2(3.3f, 0), 2f, 1, 0.5f).SetEase(Ease.Linear);

        elnerex_namespace.elnerex.click();

    }
    public void NailBtns(int Select)
    {
        GameManager.Instance.Makeupint = Select;
        GameManager.Instance.ColorVal = Select;
        Objsss[2].GetComponent<SpriteRenderer>().sprite = Nialsss[Select];
        AllPanel[2].SetActive(false);

        Objsss[2].transform.DOJump(new Vector2(3.3f, 0), 2f, 1, 0.5f).SetEase(Ease.Linear);
        elnerex_namespace.elnerex.click();
    }

    void Next()
    {
        // Loads the scene at build index 9.
        Application.LoadLevel(9);
    }

	void Update ()
    {

	    if (Input.GetKey(KeyCode.Escape))
        {

        // Escape returns to the scene at build index 14.
        Application.LoadLevel(14);

        }
    }

}

/*
 * Runs the topping step: the bowl jumps in, the topping panel appears and auto-scrolls, each
 * topping pick records its value in GameManager, and the third pick slides the next button in. A
 * banner ad shows unless the ShowAds1 pref is nonzero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Toppinghallowen : MonoBehaviour
{
    public Sprite[] Toppings;
    public GameObject[] Chrac;
    public GameObject DotsObj;
    public GameObject[] HalooDot;
    public GameObject pANEL;

    private int A;

    
  
   
   
    IEnumerator Start()

    {
        GameObject.Find("bowl").transform.DOJump(new Vector2(-1.81f, 0), 2f, 1, 0.6f).SetEase(Ease.Linear);
        GameManager.Instance.CheckHaloDots = true;
        GameManager.Instance.checkhand = false;
        yield return new WaitForSeconds(0.5f);
        pANEL.SetActive(true);
        StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 1f, 0f, 2f));

        // GetInt returns 0 for a missing key, so the banner shows until ShowAds1 is set.
        if (PlayerPrefs.GetInt("ShowAds1") == 0)
        {
            ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
        }
        else
        {
            ElneRexAds.Hide_Banner();
        }
    }

    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);
        float timer = 0;
        while (timer < 1)
        {
            // The timer goes from 0 to 1 over duration seconds; with duration 2 at 60 fps, each
            // frame adds about 0.0083. Lerp clamps, so the last frame lands exactly on
            // endPosition.
            timer += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, timer);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, timer);
            yield return null;
        }
    }
     
    public void Topping(int Select)
    {
        A++;
        GameObject.Find("Sign").GetComponent<Animator>().enabled = true;
        GameManager.Instance.Topval = Select;
        GameObject.Find("mix-6").GetComponent<BoxCollider>().enabled = true;
         elnerex_namespace.elnerex.click();
        // Only the third pick moves the button; later picks never repeat it.
        if(A == 3)
        GameObject.Find("next").transform.DOMoveX(2.43f, 1f).SetEase(Ease.InOutBack);
        
       

    }
    void Next()
    {
        GameManager.Instance.CheckHalo = true;
        GameManager.Instance.CheckGli = false;
        Application.LoadLevel(9);

    }
    void NextMermaid()
    {
        GameManager.Instance.MermaidSlime = true;

        Application.LoadLevel(9);
    }
    void Update()
    {
        // GetKey is true on every frame while Escape is held, not only on the press.
        if (Input.GetKey(KeyCode.Escape))
            Application.LoadLevel(14);
    }
   
}

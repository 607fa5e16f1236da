/*
 * Drives a completion screen. On start it resets GameManager's GhoraNumber, hides the banner and
 * scrolls the P scroll view from one end to the other over two seconds. Next plays a sound and
 * effects, removes UI and props, reveals the horse animation object, starts snow and slides next1
 * in. Btnss loads scenes or opens a store page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using elnerex_namespace;

public class horsecomplete : MonoBehaviour
{

    public GameObject horseANIII;
    // Use this for initialization
    void Start()
    {
        GameManager.Instance.GhoraNumber = 0;
        StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 1, 0, 2));
        ElneRexAds.Hide_Banner();
    }
    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);
        print("L");
        // Each frame t grows by the share of duration that has passed; with duration 2 at 60 fps
        // each step adds about 0.0083. The last step can go past 1, which Lerp clamps to
        // endPosition.
        for (float t = 0; t < 1;)
        {
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;
        }
    }

    IEnumerator Next()
    {
        GameObject.Find("HorseSound").GetComponent<AudioSource>().Play();
        elnerex.good_job();
        elnerex.particles_1();
        yield return new WaitForSeconds(0.3f);
        Destroy(GameObject.Find("next"));
        Destroy(GameObject.Find("Canvas"));
        Destroy(GameObject.Find("basket-front"));
        Destroy(GameObject.Find("reff"));
        horseANIII.SetActive(true);
        GameObject.Find("Snow").GetComponent<ParticleSystem>().Play();
        Destroy(GameObject.Find("Parent"));
        GameObject.Find("next1").transform.DOMoveX(4.08f, 1).SetDelay(2).SetEase(Ease.Linear);
    }

    private void Btnss(int Select)

    {
        {
            if (Select == 1)
            {
                Application.LoadLevel(1);
            }
            if (Select == 2)
            {
                Application.LoadLevel(14);
            }
            if (Select == 3)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
            }
        }
    }
    private void UnicornFlyBtn()
    {
        // SceneNumber is a static value, set here before the loading scene is loaded.
        LoadingScene.SceneNumber = 16;
        SceneManager.LoadScene("LoadingScene");
    }

    void Update()
    {

    }
}

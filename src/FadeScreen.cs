/*
 * Fades the loading screen's two images in or out together by tweening their alpha over the given
 * time with DOTween; each call looks up both images by child path under Panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FadeScreen : MonoBehaviour {
    public void FadeOutLoadingScreen(float time)
    {
        gameObject.transform.Find("Panel/LoadingImg").GetComponent<Image>().DOFade(0, time);
        gameObject.transform.Find("Panel/LoadingImg/Image").GetComponent<Image>().DOFade(0, time);
    }
    public void FadeInLoadingScreen(float time)
    {
        gameObject.transform.Find("Panel/LoadingImg").GetComponent<Image>().DOFade(1, time);
        gameObject.transform.Find("Panel/LoadingImg/Image").GetComponent<Image>().DOFade(1, time);
    }
}

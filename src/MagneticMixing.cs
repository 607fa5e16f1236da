/*
 * At start it shows a top banner and jumps the first two Items to their matching PSTS points, half
 * a second apart. Next loads scene 9, and Escape loads scene 14.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class MagneticMixing : MonoBehaviour
{
    public GameObject[] Items;
    public List<Vector2> PSTS;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ItemJump());
        ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.TopSmart);
    }
    IEnumerator ItemJump()
    {
        // Items and PSTS each need at least two entries.
        for (int i = 0; i < 2; i++)
        {
            yield return new WaitForSeconds(0.5f);
            Items[i].transform.DOJump(PSTS[i], 1, 1, 0.5f).SetEase(Ease.Linear);
        }

    }
    void Next()
    {
        Application.LoadLevel(9);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(14);
        }
    }
}

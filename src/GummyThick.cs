/*
 * Jumps the candy-pack in and shows the bottom banner on start. PinRotate then runs a timed
 * sequence: it turns the Pin, fades the G0 to G4 sprites out while Liquid fades in, opens
 * OvenGate, jumps BowlWaterMelon in, plays Smoke and slides the next object in. Objects are looked
 * up by name on each use, so if a name is missing, Find returns null and that step throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GummyThick: MonoBehaviour
{
    void Start()
    {
        GameObject.Find("candy-pack").transform.DOJump(new Vector2(3.44f, 0f), 2, 1,0.5f, false).SetEase(Ease.Linear);
        ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
           }


    IEnumerator PinRotate()
    {
GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        // Disabling the Pin's BoxCollider stops it from taking further mouse input while the
        // sequence runs.
        GameObject.Find("Pin").GetComponent<BoxCollider>().enabled = false;

     GameObject.Find("Pin").transform.DORotate(new Vector3(0f, 0f, -130f), 4f, RotateMode.WorldAxisAdd);
          yield return new WaitForSeconds(4f);

        GameObject.Find("Pin").transform.DORotate(new Vector3(0f, 0f, 0f), 4f, RotateMode.Fast).SetEase(Ease.Linear);
        // Only 1s of the 4s return turn is waited, so the fades below overlap it.
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < 5; i++)
        {
            GameObject.Find("G" + i).GetComponent<SpriteRenderer>().DOFade(0f, 3f);

        }
        GameObject.Find("Liquid").GetComponent<SpriteRenderer>().DOFade(1f, 3f);
        yield return new WaitForSeconds(3);
        GameObject.Find("OvenGate").transform.DOLocalMoveX(-5.41f, 1f).SetEase(Ease.Linear);
        GameObject.Find("BowlWaterMelon").transform.DOJump(new Vector2(2.84f, -0.50f), 1, 1, 0.5f).SetEase(Ease.Linear).SetDelay(2);
        GameObject.Find("Smoke").gameObject.GetComponent<ParticleSystem>().Play();


          yield return new WaitForSeconds(2f);
elnerex_namespace.elnerex.amazing();

        elnerex_namespace.elnerex.particles_1();
        GameObject.Find("next").transform.DOMoveX(3.87f, 1f).SetEase(Ease.InOutBack);
    }
    void Next()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

 

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(14);
        }
    }
}

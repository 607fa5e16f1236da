/*
 * Clicking the balloon hides it and plays its sound. After half a second it reparents Gli1 under
 * icon-bg (3) and Gli2 under icon-bg (4), then tweens their scale, rotation and local position.
 * Half a second later each piece is passed to hit, a random sound plays, this balloon is removed
 * one second on, and Ballon2 is moved in.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class BalonPop1 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    private IEnumerator OnMouseDown()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;

        elnerex_namespace.elnerex.hit(gameObject);

        gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Gli1").transform.parent = GameObject.Find("icon-bg (3)").transform;
        GameObject.Find("Gli2").transform.parent = GameObject.Find("icon-bg (4)").transform;

        GameObject.Find("Gli1").transform.DOScale(new Vector2(0.5338991f, 0.5338991f), 1).SetEase(Ease.InOutBack);
        GameObject.Find("Gli2").transform.DOScale(new Vector2(0.5338991f, 0.5338991f), 1).SetEase(Ease.InOutBack);

        GameObject.Find("Gli1").transform.DORotate(new Vector3(0, 0, -87.31f), 1).SetEase(Ease.Linear);
        GameObject.Find("Gli2").transform.DORotate(new Vector3(0, 0, -87.31f), 1).SetEase(Ease.Linear);


        GameObject.Find("Gli1").transform.DOLocalJump(new Vector2(-0.01f, 0.22f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Gli2").transform.DOLocalJump(new Vector2(-0.2190001f, 0.2f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f);
        elnerex_namespace.elnerex.hit(GameObject.Find("Gli1"));

        elnerex_namespace.elnerex.hit(GameObject.Find("Gli2"));

        // Random.Range with int bounds excludes 8, so one of children 0 to 7 of Sounds plays, and
        // Sounds must have at least eight children.
        GameObject.Find("Sounds").transform.GetChild(UnityEngine.Random.Range(0, 8)).gameObject.GetComponent<AudioSource>().Play();
        Destroy(gameObject, 1);
        // Ballon2 waits one second, then takes one second to reach world y 0.
        GameObject.Find("Ballon2").transform.DOMoveY(0, 1, false).SetDelay(1f).SetEase(Ease.Linear);

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Clicking this balloon hides it, and after half a second moves Eye, Ear and Unicorn under icon-bg
 * (5), (6) and (7). Each piece is then scaled, rotated and jumped to a local spot inside its new
 * parent. Once those half-second tweens end, each piece goes to hit and a random sound plays. A
 * second later another sound plays, particles_1 runs and the next object slides in. The collider
 * is turned off first, so the sequence can only start once.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class BalonPop2 : MonoBehaviour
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

        GameObject.Find("Eye").transform.parent = GameObject.Find("icon-bg (5)").transform;
        GameObject.Find("Ear").transform.parent = GameObject.Find("icon-bg (6)").transform;
        GameObject.Find("Unicorn").transform.parent = GameObject.Find("icon-bg (7)").transform;

        GameObject.Find("Eye").transform.DOScale(new Vector2(1, 1), 1).SetEase(Ease.InOutBack);
        GameObject.Find("Ear").transform.DOScale(new Vector2(1, 1), 1).SetEase(Ease.InOutBack);
        GameObject.Find("Unicorn").transform.DOScale(new Vector2(1, 1), 1).SetEase(Ease.InOutBack);

        GameObject.Find("Eye").transform.DORotate(new Vector3(0, 0, -87.31f), 1).SetEase(Ease.Linear);
        GameObject.Find("Ear").transform.DORotate(new Vector3(0, 0, -87.31f), 1).SetEase(Ease.Linear);
        GameObject.Find("Unicorn").transform.DORotate(new Vector3(0, 0, -87.31f), 1).SetEase(Ease.Linear);


        // Ear and Unicorn share the same target, but it is local, so each one lands relative to
        // its own parent.
        GameObject.Find("Eye").transform.DOLocalJump(new Vector2(-0.01f, 0.22f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Ear").transform.DOLocalJump(new Vector2(-0.2190001f, 0.2f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Unicorn").transform.DOLocalJump(new Vector2(-0.2190001f, 0.2f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f);
        elnerex_namespace.elnerex.hit(GameObject.Find("Eye"));
        elnerex_namespace.elnerex.hit(GameObject.Find("Ear"));
        elnerex_namespace.elnerex.hit(GameObject.Find("Unicorn"));
        GameObject.Find("Sounds").transform.GetChild(UnityEngine.Random.Range(0, 8)).gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        GameObject.Find("Sounds").transform.GetChild(UnityEngine.Random.Range(0, 8)).gameObject.GetComponent<AudioSource>().Play();
        elnerex_namespace.elnerex.particles_1();
        // The next object starts after a one-second delay and takes one second. InOutBack
        // overshoots on both sides of x 4.
        GameObject.Find("next").transform.DOMoveX(4, 1, false).SetDelay(1f).SetEase(Ease.InOutBack);

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * When an object tagged IronPar enters this bowl's trigger, a coroutine plays a timed sequence.
 * The object loses dragging and collision, jumps and tilts over the bowl, and plays its child's
 * effects. The bowl's second child then grows to full size, and HAND and the object slide away.
 * Last, the bowl removes its own trigger collider and this component.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using elnerex_namespace;

public class BowlMagnet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.tag == "IronPar")
        {
            elnerex.click();
            elnerex.hit(col.gameObject);
            Destroy(col.GetComponent<Drag>());
            col.GetComponent<BoxCollider>().enabled = false;
            // Each wait lets the earlier tweens run; about four seconds pass from entry to the
            // bowl disabling itself.
            yield return new WaitForSeconds(0.5f);
            col.transform.DOJump(new Vector2(-0.61f, 0.85f), 0.4f, 1, 0.5f).SetEase(Ease.Linear);
            col.transform.DORotate(new Vector3(0, 0, 64.987f), 1f).SetEase(Ease.InOutBack);
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("ParticleBottle").GetComponent<SpriteRenderer>().enabled = false;
            col.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
            col.transform.GetChild(1).gameObject.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            gameObject.transform.GetChild(1).gameObject.transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(2.5f);
            GameObject.Find("HAND").transform.DOMoveY(-1.6f, 1f).SetEase(Ease.InOutBack);
            col.transform.DOMoveX(7f, 1f).SetEase(Ease.InOutBack);
            // Removing both stops any later IronPar entry from starting the sequence again.
            Destroy(gameObject.GetComponent<BoxCollider>());
            Destroy(gameObject.GetComponent<BowlMagnet>());

        }
    }

        // Update is called once per frame
        void Update()
    {
        
    }
}

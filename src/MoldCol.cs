/*
 * Runs a timed mold-filling sequence when an object tagged "Tag1" enters this trigger. Unity runs
 * an IEnumerator OnTriggerEnter as a coroutine, so the waits pause the sequence without blocking
 * the frame. Over about seven seconds, the dragged object loses its Drag, hops to the mold,
 * animates its child 2 while this mold's child 0 fades in, then hops off. The mold then enables
 * UnicornHorseMaking.Colideeerss and its own child 0 for the next step, and the dragged object
 * gets a fresh Drag back at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MoldCol : MonoBehaviour
{

	void Start () {

	}

    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.tag == "Tag1")
        {
            elnerex_namespace.elnerex.click();
            elnerex_namespace.elnerex.hit(col.gameObject);
            // Both colliders are disabled first, so a second contact cannot restart the sequence
            // while it runs.
            col.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(col.GetComponent<Drag>());
            col.transform.DOJump(new Vector2(1.21f, 0.65f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(1);
            // For three seconds, child 2 slides to local (-2.89, -2.59), child 1 plays particles
            // and sound, and the mold's child 0 fades in over the same span.
            col.transform.GetChild(2).gameObject.transform.DOLocalMove(new Vector2(-2.89f, -2.59f), 3, false).SetEase(Ease.Linear) ; 
            col.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
            col.transform.GetChild(1).gameObject.GetComponent<AudioSource>().Play();
             gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1, 3);
            yield return new WaitForSeconds(3);
            elnerex_namespace.elnerex.particles_3();
            col.transform.DOJump(new Vector2(8, 0) , 0.5f, 1, 0.5f).SetEase(Ease.Linear);
            // Child 2 returns to its local origin after a two-second delay, so it is back in place
            // before dragging is restored.
            col.transform.GetChild(2).gameObject.transform.DOLocalMove(new Vector2(0, 0), 3, false).SetEase(Ease.Linear).SetDelay(2);
            yield return new WaitForSeconds(1);
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
            Destroy(gameObject.GetComponent<Rigidbody>())  ;
            FindObjectOfType<UnicornHorseMaking>().Colideeerss.SetActive(true);
            // DOFade with duration 0 makes child 1 fully opaque at once.
            gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().DOFade(1, 0);
            // Child 0 is now drawn outside the mask and its RaycastCheck and collider are switched
            // on, which passes interaction to it.
            gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;
            gameObject.transform.GetChild(0).gameObject.GetComponent<RaycastCheck>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
            yield return new WaitForSeconds(2);
            // The dragged object becomes collidable and draggable again two seconds after the mold
            // is set up.
            col.GetComponent<BoxCollider>().enabled = true;
            col.gameObject.AddComponent<Drag>();
        }
    }

	void Update ()
    {

	    
	}
}

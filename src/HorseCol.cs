/*
 * On trigger entry, the entering object registers a hit and loses its drag component and collider.
 * It glides to a fixed point, then sinks and shrinks to nothing, and is destroyed two seconds
 * later.
 */
using UnityEngine;
using DG.Tweening;
using elnerex_namespace;

public class HorseCol : MonoBehaviour {
	
	void Start () {
		
	}
	
	 void OnTriggerEnter(Collider other) {

        Debug.Log("Col");
        elnerex.hit(other.
          gameObject);
        elnerex.click();
        Destroy(other.GetComponent<Drag>());
        other.GetComponent<BoxCollider>().enabled = false;
        other.transform.DOMove(new Vector2(4.07f, -1.68f), 0.5f);
        // The 0.5 s delays start the drop and shrink once the first move has finished.
        other.transform.DOMoveY(-4.68f, 0.3f).SetDelay(0.5f).SetEase(Ease.Linear);
        other.transform.DOScale(new Vector2(0f, 0f), 0.3f).SetDelay(0.5f);
        Destroy(other.gameObject, 2f);
        

    }

    // Update is called once per frame
    void Update () {
		
	}
}

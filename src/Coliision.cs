/*
 * Counts objects dropped into this trigger and tweens each into place before shrinking it away.
 * After ten drops, this object and "Cleaner" slide off along x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Coliision : MonoBehaviour
{

	int dropCount;
	bool leaving;
	void Start()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		elnerex_namespace.elnerex.click ();
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		dropCount++;
		// Removing Drag and Animator stops the player or an animation from moving the item while
		// its tween runs.
		Destroy(other.GetComponent<DragNew>());
		Destroy(other.GetComponent<Animator>());
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		other.transform.DOLocalMove(new Vector2(4.38f, 3.12f),0.5f);
		StartCoroutine(Drop(other));
	}
	IEnumerator Drop(Collider item)
	{
		yield return new WaitForSeconds(0.2f);
		item.GetComponent<SpriteRenderer>().sortingOrder = 4;
		item.GetComponent<Rigidbody>().isKinematic = false;
		item.transform.DOScale(new Vector2(0, 0), 1).SetDelay(0.3f);
		Destroy(item.gameObject,0.5f);
		// The collider goes at once, so the item cannot enter again and be counted twice during
		// its half second before destruction.
		Destroy(item.GetComponent<BoxCollider>());
	}
	// Update is called once per frame
	void Update()
	{
		// leaving makes the exit tweens start once; without it, every frame after the tenth drop
		// would queue new tweens.
		if(!leaving && dropCount >= 10)
		{
			gameObject.transform.DOMoveX(8, 1).SetDelay(2f);
			GameObject.Find("Cleaner").transform.DOMoveX(3, 1).SetDelay(2f);
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
			leaving = true;
		}
	}
}

/*
 * Runs a seven-second sequence when a "Tag1" object enters. The item jumps in, its child 2 slides
 * and child 1's particles play while this object's first child fades in over 3 s. Then it jumps
 * off, UnicornHorseMaking's Colide3 is activated and the item can be dragged again. No elnerex
 * sound, hit or particle calls are made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using elnerex_namespace;
public class MoldCol3 : MonoBehaviour
{
	void Start()
	{

	}
	IEnumerator OnTriggerEnter(Collider col)
	{
		if(col.tag == "Tag1")
		{
			// Disabling both colliders keeps the sequence from restarting; this object's collider
			// stays off, so it fires once.
			col.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<BoxCollider>().enabled = false;


			Destroy(col.GetComponent<Drag>());

			col.transform.DOJump(new Vector2(1.21f,0.65f),0.5f,1,0.5f).SetEase(Ease.Linear);


			yield return new WaitForSeconds(1f);
			col.transform.GetChild(2).gameObject.transform.DOLocalMove(new Vector2(-2.89f,-2.59f), 3).SetEase(Ease.Linear);
			col.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();

			transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1,3);

			yield return new WaitForSeconds(3f);
			col.transform.DOJump(new Vector2(8,0),0.5f,1,0.5f).SetEase(Ease.Linear);
			// Child 2 returns to its local origin after a 2 s delay, undoing the earlier 3 s slide
			// while the item is away.
			col.transform.GetChild(2).gameObject.transform.DOLocalMove(new Vector2(0,0), 3).SetEase(Ease.Linear).SetDelay(2f);

			yield return new WaitForSeconds(1f);
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			Destroy(gameObject.GetComponent<Rigidbody>());
			FindObjectOfType<UnicornHorseMaking>().Colide3.SetActive(true);
			transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().DOFade(1,0);

			transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;
			transform.GetChild(0).gameObject.GetComponent<RaycastCheck>().enabled = true;
			transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
			// The item's collider and Drag return only after this wait (1 + 3 + 1 + 2 = 7 s from
			// entry).
			yield return new WaitForSeconds(2f);
			col.GetComponent<BoxCollider>().enabled = true;
			col.gameObject.AddComponent<Drag>();

		}
	}
	void Update()
	{
	}
}

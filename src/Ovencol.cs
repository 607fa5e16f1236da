/*
 * When "BowlWaterMelon" enters, jumps it into the oven and closes "OvenGate". After 4.5 s it shows
 * the hand hint and enables the Pin collider for the next step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using elnerex_namespace;

public class Ovencol : MonoBehaviour
{
	void Start()
	{

	}
	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.transform.name == "BowlWaterMelon") 
		{
			GameObject.Find ("hand1").GetComponent<SpriteRenderer> ().enabled = false;
			elnerex.hit (col.gameObject);
			// Turning off the bowl's collider and removing Drag keep it from being moved or
			// retriggering while it jumps in.
			col.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.GetComponent<Drag>());
			col.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.GetComponent<Drag>());
			col.transform.DOJump(new Vector2(-2.35f,0.42f), 1, 1,0.5f).SetEase(Ease.Linear);
			yield return new WaitForSeconds (0.5f);
			col.transform.DOScale(new Vector2(0.92f,0.92f), 1).SetEase(Ease.Linear);
			// The gate starts 2 s after this and moves for 2 s, ending at 4.5 s after entry, when
			// the hand and Pin are enabled.
			GameObject.Find ("OvenGate").transform.DOLocalMoveX (-0.45f, 2).SetEase (Ease.Linear).SetDelay (2f);
			// This trigger turns off, so the bowl cannot restart the sequence.
			GetComponent<BoxCollider> ().enabled = false;
			yield return new WaitForSeconds(4f);
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find ("Pin").GetComponent<BoxCollider> ().enabled = true;
		}
	}
	void Update()
	{
	
	}
}

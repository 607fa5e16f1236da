/*
 * Plays a pouring sequence as a coroutine when BowlMelon, ChocoBowl or GliBowl enters this
 * trigger; a collider has one name, so at most one branch runs per contact. Each branch locks the
 * bowl, jumps and tilts it, and slides its own mask. It then plays the particle system and audio
 * on the bowl's child 0, fades in its layer and moves the bowl off to x 8. Afterwards BowlMelon
 * brings Items[2] in, ChocoBowl slides next in with particles, and GliBowl moves HAND1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using elnerex_namespace;

using DG.Tweening;

public class WateremlonMixcol : MonoBehaviour {

	/// <summary>
	/// Fade targets by bowl: 0 for BowlMelon, 1 for ChocoBowl and 2 for GliBowl. Each is faded to
	/// full alpha over 3 s.
	/// </summary>
	public GameObject[] Layers;

	/// <summary>
	/// Only element 2 is read, so at least three entries are needed.
	/// </summary>
	public GameObject[] Items;

	// Use this for initialization
	void Start () {
	
	}
	
	IEnumerator OnTriggerEnter (Collider col)
	{
	
		if (col.name == "BowlMelon") 
		{
			elnerex.hit (col.gameObject);
			// Drag is removed and the collider turned off before tweening, so the bowl can't be
			// moved or fire the trigger again while it pours.
			Destroy(col.GetComponent<Drag>());
			col.GetComponent<BoxCollider>().enabled = false;

			col.transform.DOJump(new Vector2(.8f,0.81f),.2f,1,.5f).SetEase(Ease.Linear);
			// The tilt waits 0.5 s, the jump's length, so both finish within the 1 s wait.
			col.transform.DORotate(new Vector3 (0,0,30.3f),.5f).SetEase(Ease.InSine).SetDelay(.5f);
			yield return new WaitForSeconds(1);
			GameObject.Find("Mask").transform.DOLocalMoveX(-2.5f,4);
			col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
			col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play ();
			Layers[0].GetComponent<SpriteRenderer>().DOFade(1,3);
			// The 3 s delay starts the exit as the wait below ends and the fade finishes.
			col.transform.DOMoveX(8,1).SetDelay(3);
			yield return new WaitForSeconds(3);
			GameObject.Find("Sounds").transform.GetChild(Random.Range(0,7)).gameObject.GetComponent<AudioSource>().Play ();
			Items[2].transform.DOJump(new Vector2(3.19f,-.42f),1f,1,.5f).SetEase(Ease.Linear);


		}

		if (col.name == "ChocoBowl") 
		{
			elnerex.hit (col.gameObject);
			Destroy(col.GetComponent<Drag>());
			col.GetComponent<BoxCollider>().enabled = false;

			col.transform.DOJump(new Vector2(.43f,0.81f),.2f,1,.5f).SetEase(Ease.Linear);
			col.transform.DORotate(new Vector3 (0,0,70),.5f).SetEase(Ease.InSine).SetDelay(.5f);
			yield return new WaitForSeconds(1);
			col.transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().enabled =false;
			GameObject.Find("Mask1").transform.DOLocalMoveX(-2.5f,4);
			col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
			col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play ();
			Layers[1].GetComponent<SpriteRenderer>().DOFade(1,3);
			col.transform.DOMoveX(8,1).SetDelay(3);
			yield return new WaitForSeconds(3);
			GameObject.Find("next").transform.DOMoveX(3.87f,1).SetEase(Ease.InSine);
			GameObject.Find("Sounds").transform.GetChild(Random.Range(0,7)).gameObject.GetComponent<AudioSource>().Play ();
			elnerex.particles_1();

		}

		if (col.name == "GliBowl") 
		{
			elnerex.hit (col.gameObject);
			Destroy(col.GetComponent<Drag>());
			col.GetComponent<BoxCollider>().enabled = false;

			col.transform.DOJump(new Vector2(.43f,0.81f),.2f,1,.5f).SetEase(Ease.Linear);
			col.transform.DORotate(new Vector3 (0,0,80.0f),.5f).SetEase(Ease.InSine).SetDelay(.5f);
			yield return new WaitForSeconds(1);
			col.transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().enabled =false;
			GameObject.Find("Mask2").transform.DOLocalMoveX(-2.5f,4);
			col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
			col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play ();
			Layers[2].GetComponent<SpriteRenderer>().DOFade(1,3);
			col.transform.DOMoveX(8,1).SetDelay(3);
			yield return new WaitForSeconds(3);
			GameObject.Find("HAND1").transform.DOMoveY(-2.6f,1).SetEase(Ease.Linear);
			GameObject.Find("Sounds").transform.GetChild(Random.Range(0,7)).gameObject.GetComponent<AudioSource>().Play ();

		}



	}

	// Update is called once per frame
	void Update () {
	
	}
}

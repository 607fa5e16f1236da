/*
 * Runs a timed animation sequence as a coroutine whenever a collider named SpoonWaterMelon or
 * candy-pack enters this trigger. The spoon case can repeat up to four times. Each pass uses A to
 * pick a jump target from PSTS, a child of this object and an object named B plus A. It then
 * either increments A and gives dragging back, or, once A reaches 3, slides next into view. The
 * candy-pack case runs once and ends by swapping this component for a Drag, so this script stops
 * handling later contacts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using elnerex_namespace;
using DG.Tweening;


public class WaterMelonCol : MonoBehaviour {

	/// <summary>
	/// Spoon jump targets, indexed by A; four passes read entries 0 to 3.
	/// </summary>
	public List<Vector2> PSTS = new List<Vector2>();
	/// <summary>
	/// Pass counter that starts at 0. It is raised only when another pass follows, so it stays at 3
	/// after the last pass.
	/// </summary>
	private int A;
	public Sprite Pack;

	// Use this for initialization
	void Start () {
		
	}
	

	IEnumerator OnTriggerEnter (Collider col) {

		


			if (col.transform.name == "SpoonWaterMelon") 
			{
			elnerex.hit (col.gameObject);
			// The collider is turned off and Drag removed so the spoon can neither be dragged nor
			// fire this trigger again mid-sequence. Both are restored in the else branch below
			// when passes remain.
			col.GetComponent<BoxCollider> ().enabled = false;
			Destroy (col.GetComponent<Drag> ());
			GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
			col.transform.DOJump (PSTS [A], 1f, 1, .5f).SetEase (Ease.Linear);
			yield return new WaitForSeconds (1);
			col.transform.DORotate (new Vector3 (0, 0, 11.06f), 0.5f).SetEase (Ease.InSine);

			yield return new WaitForSeconds (.5f);
			col.transform.DORotate (new Vector3 (0, 0, 0), 0.5f).SetEase (Ease.InSine);
			GameObject.Find ("click_1").GetComponent<AudioSource> ().Play ();
			col.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			this.gameObject.transform.GetChild (A).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			yield return new WaitForSeconds (1);
			col.transform.DOJump(new Vector2(3.26f,-.04f),1f,1,1f).SetEase(Ease.Linear);
			yield return new WaitForSeconds (.5f);
			col.transform.DORotate (new Vector3 (0, 0, 11.06f), 0.5f).SetEase (Ease.InSine);
			yield return new WaitForSeconds (.5f);
			col.transform.DORotate (new Vector3 (0, 0, 0), 0.5f).SetEase (Ease.InSine);
			col.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("B" + A).GetComponent<SpriteRenderer> ().enabled = true;
			// Random.Range with int bounds excludes the maximum, so one of children 0 to 6 plays,
			// and Sounds needs at least seven children.
			GameObject.Find("Sounds").transform.GetChild(Random.Range(0,7)).gameObject.GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds (1);
			if(A>=3)
			{
				GameObject.Find("next").transform.DOMoveX(3.87f,1).SetEase(Ease.Linear).SetDelay(1);
			GameObject.Find("Sounds").transform.GetChild(Random.Range(0,7)).gameObject.GetComponent<AudioSource>().Play ();
				elnerex.particles_1();
			}
			else 
			{
				A += 1;
				GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
				// A fresh Drag is added because the earlier one was destroyed rather than
				// disabled.
				col.gameObject.AddComponent<Drag> ().enabled = true;
				col.GetComponent<BoxCollider> ().enabled = true;
			}
			}

		if (col.transform.name == "candy-pack") 
		{
			elnerex.hit (col.gameObject);
			col.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.GetComponent<Drag>());
			col.GetComponent<SpriteRenderer> ().sprite = Pack;
			col.GetComponent<BoxCollider>().enabled = false;
			Destroy(col.GetComponent<Drag>());
			col.transform.DOJump(new Vector2(1.24f,1.32f),1f,1,.5f).SetEase(Ease.Linear);
			col.transform.DORotate (new Vector3 (0, 0, 61.3f), 0.5f).SetEase (Ease.InSine);
			yield return new WaitForSeconds (1);
			col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
			col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play ();
			yield return new WaitForSeconds (.5f);
			for (int i = 0; i < 5; i++) {
				
				// Reveals G0 to G4 one at a time, 0.3 s apart.
				GameObject.Find ("G" + i).GetComponent<SpriteRenderer> ().enabled = true;
				yield return new WaitForSeconds (.3f);
			}
			col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Pause();
			yield return new WaitForSeconds (1);
			GameObject.Find("Sounds").transform.GetChild(Random.Range(0,7)).gameObject.GetComponent<AudioSource>().Play();
			col.transform.DOMoveX(7,1).SetEase(Ease.InSine);
			this.gameObject.transform.DOMoveX(2.89f,1).SetDelay(.5f).SetEase(Ease.InSine);
			GameObject.Find("Oven").transform.DOJump(new Vector2(-1.85f,.77f),1,1,.5f).SetEase(Ease.InSine).SetDelay(2);
			yield return new WaitForSeconds (2);
			GameObject.Find ("hand1").GetComponent<SpriteRenderer> ().enabled = true;
			Destroy (this.gameObject.GetComponent<WaterMelonCol> ());
			this.gameObject.AddComponent<Drag> ().enabled = true;
			Destroy(this.gameObject.GetComponent<Rigidbody>());

		}

	}


	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Finishes a drop. Any collider entering this trigger loses its Drag component and box collider,
 * then jumps and turns into a fixed pose over 0.5 s. It then plays its first child's particles and
 * sound, fades in "Imag2" and starts its Animator, and three seconds later slides "next" onto the
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using elnerex_namespace;


public class SHAPECOL : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}
	/// <summary>
	/// Declared as IEnumerator, so Unity runs it as a coroutine and the waits pause only this
	/// sequence.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
		Destroy (other.GetComponent<Drag> ());
		other.GetComponent<BoxCollider> ().enabled = false;
		other.transform.DOJump(new Vector2(1.57f,1.1f),0.5f,1,0.5f, false).SetEase(Ease.Linear);
		other.transform.DORotate (new Vector3 (0.0f, 0.0f, 64.21f),0.5f,RotateMode.Fast).SetEase(Ease.Linear);
		yield return new WaitForSeconds (0.5f);
		other.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
		other.transform.GetChild (0).gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Imag2").GetComponent<SpriteRenderer>().DOFade (1.0f, 5.0f);


		other.GetComponent <Animator> ().enabled = true;
		yield return new WaitForSeconds (3.0f);
		elnerex.amazing ();
		GameObject.Find ("next").transform.DOMoveX (-4.13f, 1.0f, false).SetEase (Ease.InOutBack);
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}

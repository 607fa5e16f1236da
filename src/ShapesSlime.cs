/*
 * Drives a shape-picking screen. Start hides the banner and scrolls the "P" list into view. Shape,
 * called with a list index, stores that index in A and copies the matching sprites from three
 * parallel arrays onto "Imag", "Imag1" and "Imag2". ImagCut plays the cut feedback on those
 * objects. Next hides the scene parts and shows the player object at index A, so Shape must run
 * before Next, and bTNS leaves or restarts the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using elnerex_namespace;


public class ShapesSlime : MonoBehaviour
{
	public Sprite[] Shapesss;
	public Sprite[] Withoutglitter;
	public Sprite[] Withglitter;
	public GameObject Panelsss;
	public GameObject[] AllPlayersss;
	public GameObject[] SceneClose;
	/// <summary>
	/// Index chosen in Shape; Next reads it to pick from AllPlayersss.
	/// </summary>
	int A;
	// Use this for initialization
	void Start()
	{
		ElneRexAds.Hide_Banner ();
		StartCoroutine(AutoScroll (GameObject.Find ("P").GetComponent<ScrollRect> (), 1.0f, 0.0f, 2.0f));
	}
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{

		yield return new WaitForSeconds(0.5f);
		print ("L");

		float t = 0.0f;
		while (t< 1.0f)
		{
			// t grows by deltaTime/duration, so with duration 2 the scroll takes about two
			// seconds; Mathf.Lerp clamps t, so a last step past 1 lands exactly on endPosition.
			t += Time.deltaTime/duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp (startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp (startPosition, endPosition, t);
			yield return null;
		}
	}

	public void  Shape(int Select)
	{
		elnerex.click ();
		A = Select;
		GameObject.Find ("hand").GetComponent <SpriteRenderer> ().enabled = true;
		// Select must be a valid index in Shapesss, Withoutglitter and Withglitter alike.
		GameObject.Find ("Imag").GetComponent<SpriteRenderer> ().sprite = Shapesss [Select];
		GameObject.Find ("Imag").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("Imag").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("Imag1").GetComponent<SpriteRenderer>().sprite = Withoutglitter[Select];
		GameObject.Find ("Imag2").GetComponent<SpriteRenderer> ().sprite = Withglitter [Select];
		// A zero duration snaps the scale back to 1 at once.
		GameObject.Find ("Imag").transform.DOScale (new Vector2 (1.0f, 1.0f), 0.0f);
		Panelsss.SetActive (false);
	}
	IEnumerator ImagCut()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("hand").GetComponent <SpriteRenderer> ().enabled = false;
		elnerex.hit (GameObject.Find ("Imag"));
		GameObject.Find ("Imag").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Imag1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("Imagdown").GetComponent<SpriteRenderer>().enabled = false;
		elnerex.good_job ();
		GameObject.Find ("Imag").transform.DOPunchScale (new Vector2 (0.2f, 0.2f), 0.5f, 1, 0.5f).SetEase (Ease.Linear);
		GameObject.Find ("Imag1").transform.DOPunchScale (new Vector2 (0.2f, 0.2f), 0.5f, 1, 0.5f).SetEase (Ease.Linear);
		// Delayed by 0.4 s so the 0.5 s punch has nearly played out before the scale snaps back to
		// exactly 1.
		GameObject.Find ("Imag").transform.DOScale (new Vector2 (1.0f, 1.0f), 0.0f).SetEase (Ease.Linear).SetDelay (0.4f);
		GameObject.Find ("Imag1").transform.DOScale (new Vector2 (1.0f, 1.0f), 0.0f).SetEase (Ease.Linear).SetDelay (0.4f);
		GameObject.Find ("Gli").transform.DOJump (new Vector2 (3.85f, 1.1f), 1.0f, 1, 0.5f, false).SetEase (Ease.Linear).SetDelay (1.0f);
	}
	IEnumerator Next()
	{
		yield return new WaitForSeconds (0.3f);
		// Expects SceneClose to hold at least five entries.
		for (int i = 0; i < 5; i++)
		{
			SceneClose [i].SetActive (false);
		}
		elnerex.nice ();
		elnerex.particles_2 ();
		AllPlayersss [A].SetActive (true);
	}

	public  void bTNS(int SELECT)
	{
		if (SELECT == 0)
		{
			Application.LoadLevel ("1.Selection");
		}
		if (SELECT == 1)
		{
			Application.LoadLevel (Application.loadedLevel);
		}
	}



	// Update is called once per frame
	void Update()
	{
		
	}
}

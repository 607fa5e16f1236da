/*
 * Hides the banner, then raises the camera's ZoomFactor by 0.1 nine times, 0.1 s apart, so a
 * factor of 1 ends near 1.9. Next and Escape both load level 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class WaterMelonStretch : MonoBehaviour {
	public GameObject Camera1;
	// Use this for initialization
	void Start () 
	{
		ElneRexAds.Hide_Banner ();
		StartCoroutine (Camerazoom ());
	}

	IEnumerator  Camerazoom()
	{
		for (int i = 0; i < 9; i++) {
			Camera1.GetComponent<tk2dCamera> ().ZoomFactor += 0.1f;
			yield return new WaitForSeconds (.1f);
		}

	}

	void Next()
	{
		Application.LoadLevel (9);
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel (9);
		}
	}
}

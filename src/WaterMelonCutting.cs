/*
 * Shows a bottom banner on start and plays the knife-cutting sequence in the Cut coroutine. Next
 * loads LoadingScene with SceneNumber set to 18, and level 14 loads while Escape is held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class WaterMelonCutting : MonoBehaviour 
{

public GameObject Knifee;

	// Use this for initialization
	void Start () 
	{
		ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);
	}

	IEnumerator Cut()
		
	{
		// The knife's button is disabled first so it cannot restart Cut while the sequence runs.
		Knifee.GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Hand1").GetComponent<SpriteRenderer> ().enabled = false;
		Knifee.transform.DOJump (new Vector2(1.34f,-.52f),1,1,.5f);
		Knifee.transform.DORotate (new Vector2(-78.48f,0),1).SetEase(Ease.InSine).SetDelay(.5f);
		Knifee.transform.DOMoveX (-1.63f,2).SetEase(Ease.Linear).SetDelay(1);
		GameObject.Find ("W1").transform.DOMoveY (0.07f,3).SetDelay(1.5f);
		yield return new WaitForSeconds (1);
		GameObject.Find("CutSound").GetComponent<AudioSource>().Play();
		// Together with the 1 s wait above, four seconds pass before the melon halves and the
		// knife are destroyed.
		yield return new WaitForSeconds(3);
		Destroy (GameObject.Find("W1"));
		Destroy (GameObject.Find ("W2"));
		Destroy (Knifee);
		GameObject.Find ("WaterMeloenBelow").transform.DOMoveX (-2.41f,1).SetEase(Ease.InSine).SetDelay(.5f);

		yield return new WaitForSeconds (1);
		GameObject.Find ("bowl").transform.DOJump (new Vector2(2.23f,-.49f),1,1,.5f);
		GameObject.Find ("SpoonWaterMelon").transform.DOJump (new Vector2(3.26f,-.04f),1,1,.5f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
	
			
	}

	void Next()
	{
		// A static field keeps its value across SceneManager.LoadScene, so it is set before the
		// load.
		LoadingScene.SceneNumber = 18;
		SceneManager.LoadScene ("LoadingScene");

	}

		
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel (14);
		}	
	}
}

using UnityEngine;
using DG.Tweening;

public class WaterMelongMixing : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		// Brings the melon bowl in when the scene starts, ready for mixing.
		GameObject.Find ("BowlMelon").transform.DOJump(new Vector2(3.19f,.42f),2,1,.5f).SetEase(Ease.Linear);
		ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.TopSmart);
		}

	void Next()
	{
		Application.LoadLevel (9);
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel (14);
		}	
	}
}

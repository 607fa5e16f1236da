/*
 * Runs the title scene. It keeps the BGS music playing at full volume, shows the consent panel
 * until the player accepts, fades out a cover sprite and opens an exit popup on Escape. The play
 * and privacy-policy buttons are enabled when stored consent is found, after Accept, or when the
 * exit popup is closed through ExitBtns. Consent is kept in the PlayerPrefs key Consent, and
 * ShowAds1 removes the ads button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour {
    public GameObject Consentt;
	public GameObject ExitPopupp;
	public GameObject b_bg;
  
	bool isFading = true; 
   
	void Start () {

        if (!GameObject.Find ("BGS").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("BGS").GetComponent<AudioSource> ().Play ();
		}
		GameObject.Find ("BGS").GetComponent<AudioSource> ().volume = 1f;
        

	    // A stored Consent of 1 means Accept ran on an earlier launch, so the panel is skipped. An
	    // unset key reads as 0, so on first launch the panel stays.
	    if(PlayerPrefs.GetInt("Consent") == 1)
		{
			Consentt.SetActive(false);
			GameObject.Find("privacy-policy").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("play").GetComponent<tk2dButton>().enabled = true;
		}
		if (PlayerPrefs.GetInt ("ShowAds1") == 1) {
			Destroy (GameObject.Find ("AdsBtn"));
			
		}
		StartCoroutine (BannerHide ());

	}
	IEnumerator BannerHide()
	{
		yield return new WaitForSeconds (0.1f);
		ElneRexAds.Hide_Banner ();
	}
	void Next()
	{
        Application.LoadLevel (14);
	}
	void P()
	{
		Application.OpenURL ("http://privacy-policy.example/p/privacy.html");
	}
	/// <summary>
	/// Saves consent first and disables Acc so a second tap does nothing. After one second it hides
	/// the panel and unlocks both buttons.
	/// </summary>
	IEnumerator Accept()
	{
		PlayerPrefs.SetInt ("Consent", 1);
		GameObject.Find ("Acc").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (1f);
		Consentt.SetActive (false);
		GameObject.Find ("privacy-policy").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("play").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Select 1 quits. Select 2 and 3 take identical steps: shrink the popup, unlock the buttons,
	/// and bring the consent panel back only if consent was never stored.
	/// </summary>
	void ExitBtns(int Select)
	{
		
		if(Select==1)
		{
			Application.Quit();
		}
		if(Select==2)//no
		{
			ExitPopupp.transform.DOScale (new Vector2 (0, 0), 1f).SetEase (Ease.InOutBack);
			GameObject.Find ("play").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("privacy-policy").GetComponent<tk2dButton> ().enabled = true;
           if (PlayerPrefs.GetInt ("Consent") == 1) {
               Consentt.SetActive (false);
			} else {
              Consentt.SetActive (true);
			}
		}

		if(Select == 3)
		{
			ExitPopupp.transform.DOScale (new Vector2 (0, 0), 1f).SetEase (Ease.InOutBack);
			GameObject.Find ("play").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("privacy-policy").GetComponent<tk2dButton> ().enabled = true;
			if (PlayerPrefs.GetInt ("Consent") == 1)
			{
              Consentt.SetActive (false);
			} else {
              Consentt.SetActive (true);
			}
		}
		
	}
	void Update () {
        AMenu.CreateInstance ();
		if (Input.GetKey (KeyCode.Escape)) {

			ExitPopupp.transform.DOScale (new Vector2 (1f, 1f), 1f).SetEase (Ease.InOutBack);
			GameObject.Find ("play").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("privacy-policy").GetComponent<tk2dButton> ().enabled = false;
			Consentt.SetActive (false);
		}
		if (isFading) {


			// Alpha drops by 0.01 per frame, so a fully opaque cover is gone after about 100
			// frames. The sprite is then disabled and the flag stops further fading.
			b_bg.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, b_bg.GetComponent<SpriteRenderer> ().color.a - 0.01f);

			if (b_bg.GetComponent<SpriteRenderer> ().color.a <= 0) {

				b_bg.GetComponent<SpriteRenderer> ().enabled = false;
				isFading = false;
			}

		}

	}
}

/*
 * Runs the main selection menu. Start clears the activity flags on GameManager.Instance and shows
 * the coin balance, which MainCoins keeps in PlayerPrefs. btnSelect then sets the flags and
 * background for the chosen activity, charges coins on the first visit to some activities and
 * loads that activity's scene by build index. MainSelection opens one of two menu pages, Update
 * fades the first page's backdrop and text, and Crosss closes the offline popup that MainSelection
 * can raise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class selectionscript : MonoBehaviour
{

	public GameObject[] SelectableItems;
	public List<Vector2  > PSTS;
	 int A;
	public GameObject[] CoinsText;
	 
     int CoinNumber;
	private bool isFading = false;
	public Text CText;
	public GameObject PopUp;
	public GameObject[] AllBtnss;
	public GameObject Wheel;
	public GameObject[] AllObjects;
	public GameObject MainSelectionObj;
	public GameObject[] SelectionItems;
	public GameObject b_bg;
	public Text Luck;
	public int MainCoins
	{
		get
		{
			// An unset key reads as 1, so a new player starts with one coin.
			return PlayerPrefs.GetInt ("MainCoins", 1);
		}
		set
		{
			PlayerPrefs.SetInt ("MainCoins", value);

		}
	}
	void Start()
	{
		// Cleared on every visit so a choice made for an earlier activity does not carry into the
		// next one.
		GameManager.Instance.HorseBool = false;
		GameManager.Instance.HandActivityBool = false;
		GameManager.Instance.SceneShuffle = false;
		GameManager.Instance.MermaidSlime = false;
		GameManager.Instance.ChoclateSlime = false;
		GameManager.Instance.Background = 0;
		GameManager.Instance.Mixbottles = false;
		GameManager.Instance.SquishyToy = false;
		GameManager.Instance.ToiletBool = false;
		GameManager.Instance.CosmeticSLime = false;
		GameManager.Instance.Football = false;
		GameManager.Instance.GliCheck = false;
		GameManager.Instance.BottlesCheck = false;
		GameManager.Instance.FootballSlime = false;
		GameManager.Instance.CheckUnicorn = false;
		GameManager.Instance.Football1 = false;
		GameManager.Instance.FloralSlime = false;
		GameManager.Instance.ColorVal = 0;
		GameManager.Instance.MagnetMain = false;
		GameManager.Instance.WaterMelon = false;
		CText.text = MainCoins + "$";
		GameObject.Find ("BGS").GetComponent<AudioSource> ().volume = 0.3f;
		ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart);

	}
  

	#region "Spin & Win"
  
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		
		yield return new WaitForSeconds(0.5f);
		float t = 0.0f;
		while (t< 1.0f)
		{
			t += Time.deltaTime/duration;
			// Lerps from endPosition toward startPosition, so with the call in MainSelection (1,
			// 0, 2) the horizontal position runs from 0 to 1; the vertical Lerp has the same value
			// at both ends.
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp (endPosition, startPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp (endPosition, endPosition, t);
			yield return null;
		}
	}
	#endregion
	#region "Btn Select"

	public void btnSelect(int select)
	{
		// Both flags are cleared first, so CheckHalo ends up true only when select is 2.
		GameManager.Instance.CheckGli = false;
		GameManager.Instance.CheckHalo = false;
		// Values outside 1 to 19 load nothing and only add the coin at the end.
		if (select == 1)
		{
			GameManager.Instance.GliCheck = true;
			Application.LoadLevel (2);
		}
		if (select == 2)
		{
			GameManager.Instance.CheckHalo = true;
			GameManager.Instance.Background = 1;
			Application.LoadLevel (2);
		}
		if (select == 3)
		{
			GameManager.Instance.Background = 0;
			GameManager.Instance.CheckUnicorn = true;
			Application.LoadLevel (2);
		}
		if (select == 4)
		{
			Application.LoadLevel (15);

		}
		if (select == 5)
		{
			GameManager.Instance.Background = 4;
			GameManager.Instance.HorseBool = true;
			Application.LoadLevel (2);
		}
		if (select == 6)
		{
			GameManager.Instance.BottlesCheck = true;
			Application.LoadLevel (19);
		}
		if (select == 7)
		{
			GameManager.Instance.Background = 2;
			GameManager.Instance.MermaidSlime = true;
			Application.LoadLevel (2);
		}
		if (select == 8)
		{
			GameManager.Instance.Background = 3;
			GameManager.Instance.ChoclateSlime = true;
			Application.LoadLevel (2);
		}
		if (select == 9)
		{
			// The first visit costs 500 coins and records the unlock; later visits add one coin
			// instead.
			if (PlayerPrefs.GetInt ("Unlock1") == 0)
			{
				MainCoins = MainCoins - 500;
				PlayerPrefs.SetInt ("Unlock1", 1);

			} else
			{
				MainCoins = MainCoins + 1;
			}
		
			Application.LoadLevel (25);
		}
		if (select == 10)
		{
			// Same pattern at 10 coins. Example: with 20 coins and Unlock unset, this leaves 10
			// and the line at the end makes it 11; once unlocked, each visit adds 2 in total.
			if (PlayerPrefs.GetInt ("Unlock") == 0)
			{
				MainCoins = MainCoins - 10;
				PlayerPrefs.SetInt ("Unlock", 1);

			} else
			{
				MainCoins = MainCoins + 1;
			}
			GameManager.Instance.SquishyToy = true;
			Application.LoadLevel (5);
		}
		if (select == 11)
		{
			if (PlayerPrefs.GetInt ("Unlock2") == 0)
			{
				MainCoins = MainCoins - 10;
				PlayerPrefs.SetInt ("Unlock2", 1);

			} else
			{
				MainCoins = MainCoins + 1;
			}
			Application.LoadLevel (26);
		}
		if (select == 12)
		{
			GameManager.Instance.CosmeticSLime = true;
			Application.LoadLevel (2);
		}
		if (select == 13)
		{
			
			GameManager.Instance.ToiletBool = true;
			Application.LoadLevel (5);
		}
		if (select == 14)
		{
			GameManager.Instance.FootballSlime = true;
			Application.LoadLevel (2);
		}
		if (select == 15)
		{
			Application.LoadLevel (3);
		}
		if (select == 16)
		{
			GameManager.Instance.FloralSlime = true;
			Application.LoadLevel (30);
		}
		if (select == 17)
		{
			Application.LoadLevel (32);
		}
		if (select == 18)
		{
			GameManager.Instance.MagnetMain = true;
			Application.LoadLevel (5);
		}
		if (select == 19)
		{
			GameManager.Instance.WaterMelon = true;
			Application.LoadLevel (33);
		}
		// Runs after whichever branch was taken, since LoadLevel does not end this method, so
		// every call adds one coin and refreshes the label.
		MainCoins = MainCoins + 1;
		CText.text = MainCoins + "$";
	}
	public void Crosss()
	{
		PopUp.SetActive (false);
		// Re-enables the first 13 buttons that MainSelection disables when offline; AllBtnss needs
		// at least 13 entries.
		for (int i = 0; i < 13; i++)
		{
			AllBtnss [i].GetComponent<Button> ().enabled = true;       
		}

	}
	void SpinBtn()
	{
		// Adds 2000 degrees about z over 2 s, about five and a half turns, then calls DoneWheel.
		Wheel.transform.DORotate (new Vector3 (0.0f, 0.0f, 2000.0f), 2.0f, RotateMode.WorldAxisAdd).SetLoops (1, LoopType.Incremental).OnComplete (DoneWheel);

		for (int i = 0; i < 13; i++)
		{
			AllObjects [i].GetComponent<BoxCollider> ().enabled = true;       
		}
	}

	void DoneWheel()
	{
	}
	void  MainSelection(int Select)
	{
		MainSelectionObj.SetActive (false);
		// Page 1 shows its backdrop and text and sets isFading, which Update then uses to fade
		// them out.
		if (Select == 1)
		{
			SelectionItems [0].SetActive (true);
			b_bg.GetComponent<SpriteRenderer>().enabled = true;
			Luck.enabled = true;
			isFading = true;

		}
		if (Select == 2)
		{
			SelectionItems [1].SetActive (true);
			SelectionItems [2].SetActive (true);
			// Reads the key directly, so an unset balance counts as 0 here rather than the 1 the
			// MainCoins property returns.
			if (PlayerPrefs.GetInt ("MainCoins") >= 10)
			{
				GameObject.Find ("Button (11)").GetComponent<Button> ().enabled = true;

			
			}
			if (PlayerPrefs.GetInt ("Unlock2") == 1)
			{
				CoinsText [4].SetActive (false);
				CoinsText [5].SetActive (false);
				GameObject.Find ("Button (11)").GetComponent<Button> ().enabled = true;
			}
			// Without a network connection the popup is shown and the first 13 buttons stay
			// disabled until Crosss runs.
			if (Application.internetReachability == NetworkReachability.NotReachable) 
			{
				Debug.Log ("Error. Check internet connection!");
				PopUp.SetActive (true);
				for (int i = 0; i < 13; i++)
				{
					AllBtnss [i].GetComponent<Button> ().enabled = false;       
				}
			}
			StartCoroutine(AutoScroll (GameObject.Find ("PANEL").GetComponent<ScrollRect> (), 1.0f, 0.0f, 2.0f));

		}


	}
	void Update()
	{
		if (Input.GetKey (KeyCode.Escape))
		{
			Application.LoadLevel (0);
		}  
		if (isFading)
		{
			// Alpha drops by 0.01 per frame, so from fully opaque the fade takes about 100 frames,
			// however long those frames are.
			b_bg.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, b_bg.GetComponent<SpriteRenderer> ().color.a - 0.01f);
			Luck.color = new Color (Luck.color.r, Luck.color.g, Luck.color.b, Luck.color.a - 0.01f);
			if (b_bg.GetComponent<SpriteRenderer> ().color.a <= 0)
			{
				isFading = false;
			}
		}
	}
	#endregion
}

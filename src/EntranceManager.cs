/*
 * Runs an entrance check. A randomly chosen character and bag walk in, the body check and bag scan
 * play as timed steps, and three distinct random luggage items are shown and made draggable. Awake
 * makes the random choices before Start opens the doors. Each later step is started by an Invoke
 * delay or by an iTween onComplete callback that calls the next method by name on this object. The
 * On button click and the outside call to ReturnClear move the chain past its waiting points, and
 * the Next button then loads a scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EntranceManager : MonoBehaviour {

	/// <summary>
	/// Characters and bags are matched by index; both lists need at least six entries, because the
	/// index is drawn from 0 to 5.
	/// </summary>
	public List<GameObject> Charcters;
	public List<GameObject> Bags;
	/// <summary>
	/// Indexed by LuggageRands values from 0 to 4, so each list needs at least five sprites;
	/// DetectedLuggage feeds the LCD and ItemsShown the open bag.
	/// </summary>
	public List<Sprite> DetectedLuggage;
	public List<Sprite> ItemsShown;
	public GameObject OnBt,Door1,Door2;
	public GameObject CheckMachine;
	public Sprite CheckingM,ClearM, DetectL;
	public GameObject ScanMachine,LCD, OpenBag;
	/// <summary>
	/// Three distinct indexes into the luggage sprite lists, filled in Awake.
	/// </summary>
	public List<int> LuggageRands;
	public int CharRandIndex;
	public GameObject Indicator,NextBt;
	public static EntranceManager instance;

	void Start () 
	{
		// The doors slide to x 0 and 4.1 over 1.5 seconds; the character starts moving 2 seconds
		// after Start, once they are open.
		iTween.MoveTo (Door1, iTween.Hash ("x", 0f, "easetype", iTween.EaseType.linear, "time", 1.5f));
		iTween.MoveTo (Door2, iTween.Hash ("x", 4.1f, "easetype", iTween.EaseType.linear, "time", 1.5f));


		// The On button stays inert until CharcterChecked enables it.
		OnBt.GetComponent<tk2dButton> ().enabled = false;
		Invoke ("CharEntrance", 2.0f);
	}
		

	void Update () {}

	void Awake()
	{
		instance = this;

		// Random.Range with ints excludes the upper bound, so this yields 0 to 5.
		CharRandIndex = Random.Range (0, 6);
		Charcters [CharRandIndex].SetActive (true);
		Bags [CharRandIndex].SetActive (true);


		for (int i = 0; i < 3; i++) {

			// A value is drawn again until it is new, giving three different values out of five,
			// such as 2, 0, 4.
			int luggageIndex = Random.Range (0, 5);
			while (LuggageRands.Contains (luggageIndex))
				luggageIndex = Random.Range (0, 5);

			LuggageRands.Add (luggageIndex);
		}

	}


	void CharEntrance()
	{
		Charcters [CharRandIndex].GetComponent<Animator> ().enabled = true;
		// When the 3-second walk ends, onComplete calls AnimatorStop on this object.
		iTween.MoveTo (Charcters [CharRandIndex], iTween.Hash ("x", 2.61f, "y", -1.5f, "easetype", iTween.EaseType.linear, "time", 3f, "onComplete", "AnimatorStop", "onCompleteTarget", this.gameObject));

		iTween.ScaleTo (Charcters [CharRandIndex], iTween.Hash ("x", 0.43f, "y", 0.43f, "easetype", iTween.EaseType.linear, "time", 3f));

		iTween.MoveTo (Bags [CharRandIndex], iTween.Hash ("x", -1.7f, "y", -0.36f, "easetype", iTween.EaseType.linear, "time", 1.5f));


	}

	void AnimatorStop()
	{
		Charcters [CharRandIndex].GetComponent<Animator> ().enabled = false;

		// Child 1 scales in a loop as the check effect while child 3 shows the checking sprite;
		// CharcterChecked stops both six seconds later.
		iTween.ScaleTo (CheckMachine.transform.GetChild (1).gameObject, iTween.Hash ("y", 1f, "easetype", iTween.EaseType.linear, "time", 2f, "looptype", iTween.LoopType.loop));
		CheckMachine.transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = CheckingM;

		Invoke ("CharcterChecked", 6.0f);

	}

	void CharcterChecked()
	{
		
		OnBt.GetComponent<tk2dButton> ().enabled = true;

		iTween.ScaleTo (OnBt, iTween.Hash ("x", 1.2f, "y", 1.2f, "easetype", iTween.EaseType.linear, "time", 0.4f, "looptype", iTween.LoopType.loop));
        CheckMachine.transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = ClearM;
		CheckMachine.transform.GetChild (3).GetComponent<Animator> ().enabled = false;
		CheckMachine.transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
		iTween.Stop (CheckMachine.transform.GetChild (1).gameObject);
		// A y scale of 0 hides the bar once its tween is stopped.
		CheckMachine.transform.GetChild (1).transform.localScale = new Vector3 (1, 0, 1);


	}

	public void OnbtClick()
	{
		Bags[CharRandIndex].GetComponent<SpriteRenderer> ().sortingOrder = 13;
		iTween.Stop (OnBt);
		OnBt.transform.localScale = new Vector3 (1, 1, 1);

		iTween.MoveTo (Bags [CharRandIndex], iTween.Hash ("x", -1.73f, "y", -1.25f, "easetype", iTween.EaseType.linear, "time", 2f, "onComplete", "LuggageScanning", "onCompleteTarget", this.gameObject));
		iTween.ScaleTo (Bags [CharRandIndex], iTween.Hash ("x", 1f, "y", 1f, "easetype", iTween.EaseType.linear, "time", 2f));

		// Disabling the button stops a second click from restarting the bag move.
		OnBt.GetComponent<tk2dButton> ().enabled = false;

	}

	void LuggageScanning()
	{

		iTween.ScaleTo (ScanMachine.transform.GetChild (1).gameObject, iTween.Hash ("y", 1.1f, "easetype", iTween.EaseType.linear, "time", 2f, "looptype", iTween.LoopType.loop));
		LCD.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = CheckingM;
		LCD.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
		LCD.transform.GetChild (0).GetComponent<Animator> ().enabled = true;



		Invoke ("FaultyLuggage", 6.0f);
	}

	void FaultyLuggage()
	{
		iTween.Stop (ScanMachine.transform.GetChild (1).gameObject);
		ScanMachine.transform.GetChild (1).transform.localScale = new Vector3 (1, 1.1f, 1);
		LCD.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = DetectL;
		LCD.transform.GetChild (0).GetComponent<Animator> ().enabled = false;
		LCD.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;

		// LCD child 0 holds the status sprite, so the luggage icons go into children 1 to 3.
		for (int i = 0; i < LuggageRands.Count; i++) 
		{

			LCD.transform.GetChild(i+1).GetComponent<SpriteRenderer>().sprite = DetectedLuggage [LuggageRands[i]];
			LCD.transform.GetChild (i + 1).GetComponent<SpriteRenderer> ().enabled = true;



		}
		Invoke ("OpenBagInvo", 1.0f);

	}

	void OpenBagInvo()
	{

		iTween.ScaleTo (GameObject.Find ("OpenBag"), iTween.Hash ("x", 1f, "y", 1f, "easetype", iTween.EaseType.linear, "time", 2f, "onComplete", "OnCompleteOpenAnim", "onCompleteTarget", this.gameObject));

	}

	void OnCompleteOpenAnim()
	{
		for (int i = 0; i < LuggageRands.Count; i++)
		{
			// Child i gets the item sprite for the same luggage index shown on the LCD, plus a
			// Drag component so the player can pick it up.
			OpenBag.transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = ItemsShown[LuggageRands[i]];
			OpenBag.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
			OpenBag.transform.GetChild(i).transform.gameObject.AddComponent<Drag>();

		}


	}

	/// <summary>
	/// FaultyLugDetection calls this after three items are removed; it clears the LCD and lowers
	/// the scan bar, after which NextOnInvo shows the next prompt.
	/// </summary>
	public void ReturnClear()
	{
		LCD.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = ClearM;
		LCD.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
		LCD.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;
		LCD.transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = false;

		iTween.ScaleTo (ScanMachine.transform.GetChild (1).gameObject, iTween.Hash ("y", 0f, "easetype", iTween.EaseType.linear, "time", 1f, "onComplete", "NextOnInvo", "onCompleteTarget", this.gameObject));

	}

	void NextOnInvo()
	{
		
		Indicator.SetActive (true);
		NextBt.SetActive (true);

	}

	public void NextClick(int buildIndex)
	{

		// Loads the scene at the given build index, replacing the current one.
		SceneManager.LoadScene (buildIndex);

	}



}

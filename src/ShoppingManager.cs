/*
 * Sets up and runs a shopping scene. Awake stores itself in the static instance and draws four
 * different item indices from 0 to 9. It tags those ShoppingItems "Shop1" to "Shop4", makes them
 * draggable and shows their sprites in GridItems, which ShopDetection later reads by the same
 * numbers. MoveForward and MoveBack slide MoveCamera between local x 0 and 10.4. On arrival iTween
 * calls dissableNextBtn or dissableBackBtn to swap which arrow button is active.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;

public class ShoppingManager : MonoBehaviour
{

	public static ShoppingManager instance;
	public List<GameObject> ShoppingItems;
	public List<GameObject> GridItems;
	public List<Sprite> ShopSps;
	/// <summary>
	/// Filled in Awake with four distinct indices into ShoppingItems; position i belongs to the tag
	/// "Shop" + (i + 1).
	/// </summary>
	public List<int> ShopedIndexs = new List<int>(); 
	public List<GameObject> Charcters;
	public int PrevSelectedChar;


	public GameObject MoveCamera;
	void Start()
	{
        // Start runs after Awake, so the four indices are already in the list here.
        Debug.Log("List value 1: " + instance.ShopedIndexs [0]);
		Debug.Log("List value 2: " + instance.ShopedIndexs [1]);
		Debug.Log("List value 3: " + instance.ShopedIndexs [2]);
		Debug.Log("List value 4: " + instance.ShopedIndexs [3]);
		ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.TopRight);
	}

	// Update is called once per frame
	void Update()
	{
		// GetKey is true on every frame the key is held, not only the first.
		if (Input.GetKey (KeyCode.Escape))
		{
			Application.LoadLevel (14);
		} 
			
	}

	void Awake()
	{
		instance = this;

		for (int i = 0; i <= 3; i++)
		{
			// Random.Range with int arguments excludes the top value, so p is 0 to 9 and
			// ShoppingItems needs at least ten entries. Repeats are redrawn: draws 3, 7, 3, 1, 5
			// give the list [3, 7, 1, 5].
			int p = Random.Range (0, 10);
			while (ShopedIndexs.Contains(p)) {
				p = Random.Range (0, 10);
				}
			ShopedIndexs.Add (p);
		}
		for (int i = 0; i <= 3; i++)
		{
			
			ShoppingItems [ShopedIndexs [i]].tag = "Shop" + (i + 1);
			ShoppingItems [ShopedIndexs [i]].AddComponent<Drag> ();
			GridItems [i].GetComponent<SpriteRenderer> ().sprite = ShoppingItems [ShopedIndexs [i]].GetComponent<SpriteRenderer> ().sprite;
			// Repeatedly scales each chosen item to 1.1 over 0.4 s to mark it.
			iTween.ScaleTo (ShoppingItems [ShopedIndexs [i]], iTween.Hash ("x", 1.1f, "y", 1.1f, "easetype", iTween.EaseType.linear, "time", 0.4f, "looptype", iTween.LoopType.loop));

		}
	}

	// Enables and Disables Buttons on animations
	void dissableNextBtn()
	{
		// Half alpha marks a button as off; full alpha marks it as on.
		GameObject.Find ("Forward").GetComponent <SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 0.5f);
		GameObject.Find ("Forward").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("Back").GetComponent <SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("Back").GetComponent <tk2dButton> ().enabled = true;

		GameObject.Find ("cart").transform.DORotate (new Vector3 (0.0f, 180.0f, 0.0f),0.0f,RotateMode.Fast);

	}
	public void MoveForward()
	{
		GameObject.Find ("char-8").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("cart").transform.DORotate (new Vector3 (0.0f, 0.0f, 0.0f),0.0f,RotateMode.Fast);
		// onComplete is a method name looked up on this gameObject, so dissableNextBtn must keep
		// its name.
		iTween.MoveTo (MoveCamera, iTween.Hash ("x", 10.4f, "speed", 5f, "easetype", iTween.EaseType.linear, "islocal", true, "onComplete", "dissableNextBtn", "onCompleteTarget", gameObject));
		GameObject.Find ("Back").GetComponent <SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("Back").GetComponent <tk2dButton> ().enabled = true;
		Charcters [PrevSelectedChar].GetComponent<Animator> ().enabled = true;
	}
	void stopMovement()
	{
		iTween.Stop (MoveCamera);
		Charcters [PrevSelectedChar].GetComponent<Animator> ().enabled = false;
		GameObject.Find ("char-8").GetComponent<Animator> ().enabled = false;
	}
	void dissableBackBtn ()
	{
		GameObject.Find ("Back").GetComponent <SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 0.5f);
		GameObject.Find ("Back").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("Forward").GetComponent <SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("Forward").GetComponent <tk2dButton> ().enabled = true;
		GameObject.Find ("cart").transform.DORotate (new Vector3 (0.0f, 0.0f, 0.0f),0.0f,RotateMode.Fast);

	}
	public void MoveBack()
	{
		GameObject.Find ("char-8").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("cart").transform.DORotate (new Vector3 (0.0f, 180.0f, 0.0f),0.0f,RotateMode.Fast);
		iTween.MoveTo (MoveCamera, iTween.Hash ("x", 0.0f, "speed", 5f, "easetype", iTween.EaseType.linear, "islocal", true, "onComplete", "dissableBackBtn", "onCompleteTarget", gameObject));
		GameObject.Find ("Forward").GetComponent <SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("Forward").GetComponent <tk2dButton> ().enabled = true;
		Charcters [PrevSelectedChar].GetComponent<Animator> ().enabled = true;
	}
	
	public void NextClick()
	{
		Application.LoadLevel (4);
	}
}

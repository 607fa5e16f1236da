/*
 * Runs a register loop for one customer at a time. RandomItems picks 3–5 distinct item indexes,
 * and WaitingItems spawns a customer and then one item per run with a random price, pointing the
 * hand indicator at the matching calculator key. Once all items are shown it opens the wallet for
 * payment. Update waits for Calculator.ReturnCash to reach 0 and sends a receipt; completeScene
 * and NewScene then send the customer off, reset the Calculator and call SceneRestart for the next
 * customer. FinishOneCustomer and GameManager.Instance.CharCash guard the steps that must happen
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class CashRegistry :MonoBehaviour {

	public Sprite[] Charactersss;
    public Sprite[]ShopItems;
    public GameObject Item;
    public GameObject Chrac;
    /// <summary>
    /// A counts the items already shown and B is the wait in seconds before each one; C is how many
    /// items this customer buys.
    /// </summary>
    public int A;
    public float B;
    public  Text TagText;
    public int Price;
	public GameObject HandIndi;
	public GameObject Wallet;
	int C;
	public float WalletIntegar;
	public bool FinishOneCustomer;
	public GameObject Reciept;
	public GameObject Beg;
	/// <summary>
	/// Holds indexes into ShopItems; NewScene clears it so each customer starts empty.
	/// </summary>
	public  List<int> ShopedIndexs = new List<int>();
	

	// Use this for initialization
	void Start () {

		FinishOneCustomer = true;
	    GameManager.Instance.CharCash = true ;
        A = 0;
        B = 2;
        ElneRexAds.Hide_Banner();
        RandomItems();
	

}

	void SceneRestart()
	{
		FinishOneCustomer = true;
		GameManager.Instance.CharCash = true;
		A = 0;
		B = 2;
		RandomItems();
	}

	public void RandomItems()
	{

		// Integer Range excludes the upper bound, so C is 3, 4 or 5 and Y is 0–19.
		C = UnityEngine.Random.Range(3, 6);

		for (int i =0; i < C;i++)
		{

			int Y = UnityEngine.Random.Range(0,20);

			// Rerolls duplicates; with at most 5 of 20 values taken, this ends quickly.
			while (ShopedIndexs.Contains(Y))
			{
				Y = UnityEngine.Random.Range(0,20);
			}

			ShopedIndexs.Add(Y);


		}

		InstatiateItems();

	}

	public void InstatiateItems()
	{

		StartCoroutine(WaitingItems());

	}

	IEnumerator WaitingItems()
	{
		// CharCash makes only the first run for each customer spawn a character; Start and
		// SceneRestart set it back to true.
		if(GameManager.Instance.CharCash)
		{     
			  GameObject character =  Instantiate(Chrac);   
			  character.transform.parent = GameObject.Find("ChracObj").transform;
			  character.GetComponent<SpriteRenderer>().sprite = Charactersss[UnityEngine.Random.Range(0,3)];
			  GameManager.Instance.CharCash = false;

		}

		yield return new WaitForSeconds(B);
	    // Each run shows at most one item and advances A, so the next item needs InstatiateItems
	    // to be called again. Once A reaches C, the same call opens the wallet instead.
	    if (A < C )
		{
				GameObject.Find("Belt").GetComponent<Animator>().enabled = true;
		        GameObject item = Instantiate(Item);
                item.GetComponent<SpriteRenderer>().sprite = ShopItems[ShopedIndexs[A]];
				yield return new WaitForSeconds(1f);
                GameObject.Find("Belt").GetComponent<Animator>().enabled = false;
                TagText.GetComponent<Text>().enabled = true;
                // Price is 1–4 and is also the child index in "cal", so the hand points at and
                // enables the key at that index; for example, Price 3 uses child 3.
                Price  = UnityEngine.Random.Range(1, 5);
                TagText.text = "" + Price + "$";
				HandIndi.GetComponent<SpriteRenderer>().enabled = true;
				FindObjectOfType<CashRegistry>().HandIndi.GetComponent<SpriteRenderer>().enabled = true;
                FindObjectOfType<CashRegistry>().HandIndi.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                HandIndi.transform.position = new Vector2(GameObject.Find("cal").transform.GetChild(Price).gameObject.transform.position.x,GameObject.Find("cal").transform.GetChild(Price).gameObject.transform.position.y);
                GameObject.Find("cal").transform.GetChild(Price).gameObject.GetComponent<tk2dButton>().enabled = true;
            HandIndi.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
          
            A = A+1;
		}
		else
		{
			Wallet.SetActive(true);

			// At a TotalSum of exactly 10 both tests pass and the second wins, so the wallet holds
			// 20; below 10 it holds 10.
			if(FindObjectOfType<Calculator>().TotalSum <= 10 )
			{
				WalletIntegar = 10;
				FindObjectOfType<Calculator>().WalletAmount.text = "Amount:"+WalletIntegar;
			}

			if(FindObjectOfType<Calculator>().TotalSum >= 10)
			{
				WalletIntegar = 20;
				FindObjectOfType<Calculator>().WalletAmount.text = "Amount:"+WalletIntegar;
			}
            GameObject.Find("Total").GetComponent<tk2dButton>().enabled = true;
            FindObjectOfType<Calculator>().WalletAmount.GetComponent<Text>().enabled = true;
            HandIndi.GetComponent<SpriteRenderer>().enabled = true;
            HandIndi.transform.position = new Vector2(GameObject.Find("Total").transform.position.x, GameObject.Find("Total").transform.position.y);
			FindObjectOfType<CashRegistry>().HandIndi.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
	}

	void completeScene()
	{
        Wallet.SetActive(false);
        GameObject bag =  Instantiate(Beg);
		bag.transform.DOJump(new Vector2(1.89f,-0.44f),1f,1,.5f).SetEase(Ease.Linear);
        bag.transform.parent = GameObject.Find("ChracObj").transform.GetChild(0).gameObject.transform;
		// Plays one of the first six children of Sounds at random.
		GameObject.Find("Sounds").transform.GetChild(UnityEngine.Random.Range(0,6)).gameObject.GetComponent<AudioSource>().Play();
        GameObject.Find("ChracObj").transform.GetChild(0).gameObject.transform.DOMoveX(8f,1f).SetDelay(1f);
		// The customer moves off after 1 s and is destroyed at 2 s, so the child 0 lookups above
		// must run first.
		Destroy(GameObject.Find("ChracObj").transform.GetChild(0).gameObject,2f);
	    FindObjectOfType<Calculator>().WalletAmount.GetComponent<Text>().enabled = false;
		FindObjectOfType<Calculator>().BillText.text = "Bill : " + 0;
        FindObjectOfType<Calculator>().BillText1.text = "Bill : " + 0;
        StartCoroutine(NewScene());
	}

	IEnumerator NewScene()
	{
		// The indexes and Calculator values are cleared at once and the rest after 3 s;
		// SceneRestart then picks new items.
		ShopedIndexs.Clear();
		FindObjectOfType<Calculator>().Valuesss.Clear();
		yield return new  WaitForSeconds(3f);
		FindObjectOfType<Calculator>().RemainingBalancetext.GetComponent<Text>().enabled = false;
		FindObjectOfType<Calculator>().TotalSum = 0;
        FindObjectOfType<Calculator>().Clearall();
		SceneRestart();
	}

	public void Buttons(int Select)
	{
                 
        // 1 reloads this scene, 2 loads the selection scene, and 3 opens the store listing for
        // this app's identifier; other values do nothing.
        if(Select == 1)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        
        if(Select == 2)
        {
            Application.LoadLevel("1.Selection");
        }
        
        if(Select == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
    }

	// Update is called once per frame
	void Update ()
    {

		// This check runs only while FinishOneCustomer is false. Setting it true straight away
		// means one receipt is made for each payment.
		if(FinishOneCustomer == false)
		{
			if(FindObjectOfType<Calculator>().ReturnCash == 0)
			{
            FinishOneCustomer = true;
            GameObject.Find("HandNew1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("HandNew1").GetComponent<Animator>().enabled = false;
			GameObject receipt =  Instantiate(Reciept);

			receipt.transform.DOScaleY(1f,2f).SetEase(Ease.Linear);
			// completeScene runs when the jump ends, about 2 s after the spawn; the receipt itself
			// is destroyed at 3 s.
			receipt.transform.DOJump(new Vector2(0.6f,1.03f),1f,1,1f).SetDelay(1f).OnComplete(completeScene);
			receipt.transform.parent = Wallet.transform;
			Destroy(receipt,3f);
            GameObject.Find("Tray").transform.DOMoveY(-6f,1f).SetEase(Ease.Linear);

        }

        }
	}
}

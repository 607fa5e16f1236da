/*
 * Runs the register stage for four items chosen earlier. Awake copies their indexes from
 * ShoppingManager, shows them, tags them Shop1–Shop4 and slides the first one in. The player types
 * an item name; SearchOk waits 3 s, and SearchInvoke accepts the name only if it is one of the
 * four, which enables the add-to-bill button. AddTobill writes that item's name and price into its
 * row and makes it draggable toward the trigger handled by CashRItemDetection. On the fourth item
 * it totals the bill. The static instance is how the trigger script reaches these lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class CashRegM : MonoBehaviour {

    public List<GameObject> ShoppedThings;
    public List<string> SearchItems;
    public List<int> prices;
    /// <summary>
    /// Holds four slots, each an index into ShoppedThings, SearchItems and prices. Awake assigns by
    /// index, so the list must already contain four entries.
    /// </summary>
    public List<int> GotShoppedIndexes;
    public InputField ShopItemField;
    public Text AfterShopText;
    string inputText;
    public GameObject ItemsNametxtP;
    public GameObject ItemsPricetxtP;
    public Text TotalBill;
    public GameObject SearchingIndicator;
    public GameObject TickCross;
    public List<Sprite> FoundIndicators;
    public List<GameObject> Charcters;
    public int PrevSelectedChar;
    public int TotalShoppingBill;
    public GameObject indiii;
    public GameObject AddtoBillBt;
    /// <summary>
    /// Counts accepted searches; inputfieldclicked uses it to choose which item name to show as the
    /// hint.
    /// </summary>
    int FoundCounter;
    public Text HintText;
    public GameObject InputSearch;
    public GameObject[] ALL;
    public GameObject chrac0;
    public static CashRegM  instance;


	// Use this for initialization
	void Start () 
    {
        ElneRexAds.Hide_Banner();
	}

    public void FstMove()
    {
        GameObject.Find("Riksha").GetComponent<DOTweenAnimation>().DOPlayAllById("1");
    }

    public void secondmove()
    {
        chrac0.GetComponent<SpriteRenderer>().enabled = true;
        chrac0.GetComponent<DOTweenAnimation>().DOPlayById("1");
        chrac0.GetComponent<DOTweenAnimation>().DOPlayById("2");
    }

    public void Chaaracmove()
    {
        ALL[0].SetActive(true);
        ALL[1].SetActive(true);
        ALL[2].SetActive(true);
        indiii.SetActive(true);
    }

    void Update()
    {

        if(Input.GetKey(KeyCode.Escape))
        {
           Application.LoadLevel(14);
        }
    
    }


    void Awake()
    {

        PrevSelectedChar = ShoppingManager.instance.PrevSelectedChar;
        Charcters[0].SetActive(true);
        // The instance is set here, before any trigger can fire, because CashRItemDetection reads
        // ShoppedThings and GotShoppedIndexes through it.
        instance = this;
        GotShoppedIndexes[0] = ShoppingManager.instance.ShopedIndexs[0];
        GotShoppedIndexes[1] = ShoppingManager.instance.ShopedIndexs[1];
        GotShoppedIndexes[2] = ShoppingManager.instance.ShopedIndexs[2];
        GotShoppedIndexes[3] = ShoppingManager.instance.ShopedIndexs[3];
        ShoppedThings[GotShoppedIndexes[0]].SetActive(true);
        ShoppedThings[GotShoppedIndexes[1]].SetActive(true);
        ShoppedThings[GotShoppedIndexes[2]].SetActive(true);
        ShoppedThings[GotShoppedIndexes[3]].SetActive(true);
        // These tags tie each object to its slot, and CashRItemDetection branches on them.
        ShoppedThings[GotShoppedIndexes[0]].tag = "Shop1";
        ShoppedThings[GotShoppedIndexes[1]].tag = "Shop2";
        ShoppedThings[GotShoppedIndexes[2]].tag = "Shop3";
        ShoppedThings[GotShoppedIndexes[3]].tag = "Shop4";
        // Only the first item slides in now; the others follow as earlier ones reach the register.
        iTween.MoveTo(ShoppedThings[GotShoppedIndexes[0]],iTween.Hash("x",-3.36f,"easetype",iTween.EaseType.linear, "time",1.2f));

    }
    public void SearchOk()
    {
        HintText.enabled = false;
        GameObject.Find("HintBox").GetComponent<Image>().enabled = false;
        // An empty field skips the search, so the hint stays hidden and no indicator appears.
        if (ShopItemField.text !=string.Empty)
        {
            SearchingIndicator.SetActive(true);
            // The 3 s delay keeps the searching indicator on screen before the result is shown.
            Invoke("SearchInvoke",3f);
        }
    }
    void SearchInvoke()
    {

        indiii.SetActive(false);
        // The method starts from the found sprite with the button on; only the final else switches
        // both to not-found.
        TickCross.GetComponent<SpriteRenderer>().sprite = FoundIndicators[0];
        AddtoBillBt.GetComponent<tk2dButton>().enabled = true;
        inputText = ShopItemField.text;
        // IndexOf gives the first position of the name, so a name matches only when that position
        // equals one of the four slots. For example, the name at SearchItems[7] succeeds only if
        // some GotShoppedIndexes entry is 7. Matching is exact and case-sensitive.
        if (SearchItems.Contains(inputText) && SearchItems.IndexOf(inputText) == GotShoppedIndexes[0])
        {
            
            AfterShopText.text = SearchItems[SearchItems.IndexOf(inputText)];
            FoundCounter++;
            InputSearch.SetActive(false);

        }
        else if (SearchItems.Contains(inputText) && SearchItems.IndexOf(inputText) == GotShoppedIndexes[1])
        {
            
            AfterShopText.text = SearchItems[SearchItems.IndexOf(inputText)];
            FoundCounter++;
            InputSearch.SetActive(false);

        }
        else if (SearchItems.Contains(inputText) && SearchItems.IndexOf(inputText) == GotShoppedIndexes[2])
        {
            AfterShopText.text = SearchItems[SearchItems.IndexOf(inputText)];
            FoundCounter++;
            InputSearch.SetActive(false);

        }
        else if (SearchItems.Contains(inputText) && SearchItems.IndexOf(inputText) == GotShoppedIndexes[3])
        {
            AfterShopText.text = SearchItems[SearchItems.IndexOf(inputText)];
            FoundCounter++;
            InputSearch.SetActive(false);

        }
        else
        {
            Debug.Log("Not Found");
            TickCross.GetComponent<SpriteRenderer>().sprite = FoundIndicators[1];
            AddtoBillBt.GetComponent<tk2dButton>().enabled = false;

        }
        // The field is cleared in both outcomes, so the next search starts empty.
        ShopItemField.text = string.Empty;
        TickCross.SetActive(true);
        // The looping pulse runs only after a match; AddTobill stops it.
        if(AddtoBillBt.GetComponent<tk2dButton>().enabled)
        iTween.ScaleTo(AddtoBillBt,iTween.Hash("x",1.2f,"y",1.2f, "easetype",iTween.EaseType.linear, "time",.4f,"looptype",iTween.LoopType.loop));


    }

    public void inputfieldclicked()
    {
        TickCross.SetActive(false);
        GameObject.Find("HintBox").GetComponent<Image>().enabled = true;
        HintText.enabled = true;
        SearchingIndicator.SetActive(false);
        // A FoundCounter of 0–3 hints the item in that slot, in slot order. At 4 or more, the
        // previous hint text stays.
        if (FoundCounter == 0)
        {

            HintText.text = SearchItems[GotShoppedIndexes[0]];
        }
         else if(FoundCounter == 1)
        {

            HintText.text = SearchItems[GotShoppedIndexes[1]];
        }
         else if (FoundCounter == 2)
        {

            HintText.text = SearchItems[GotShoppedIndexes[2]];

        }
        else if (FoundCounter == 3)
        {

            HintText.text = SearchItems[GotShoppedIndexes[3]];

        }

    }


    public void AddTobill()
    {
        // Stops the pulse and restores normal scale before billing.
        iTween.Stop(AddtoBillBt);
        AddtoBillBt.transform.localScale = new Vector3(1f,1f,1f);
        if (AfterShopText.text != null)
        {

        TickCross.SetActive(false);

            // The slot is found again from the shown name, so each item fills the row of its own
            // slot (child 0–3 of the name and price parents).
            if (SearchItems.IndexOf(AfterShopText.text) == GotShoppedIndexes[0]) 
            {

                ItemsNametxtP.transform.GetChild(0).GetComponent<Text>().text = AfterShopText.text;
                ItemsPricetxtP.transform.GetChild(0).GetComponent<Text>().text = prices[GotShoppedIndexes[0]] + "" ;
                ShoppedThings[GotShoppedIndexes[0]].AddComponent<Drag>();
                GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = true;
            }
             else if (SearchItems.IndexOf(AfterShopText.text) == GotShoppedIndexes[1])
            {
                ItemsNametxtP.transform.GetChild(1).GetComponent<Text>().text = AfterShopText.text;
                ItemsPricetxtP.transform.GetChild(1).GetComponent<Text>().text = prices[GotShoppedIndexes[1]] + "";
                ShoppedThings[GotShoppedIndexes[1]].AddComponent<Drag>();
                GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = true;
            }
             else if (SearchItems.IndexOf(AfterShopText.text) == GotShoppedIndexes[2])
            {
                ItemsNametxtP.transform.GetChild(2).GetComponent<Text>().text = AfterShopText.text;
                ItemsPricetxtP.transform.GetChild(2).GetComponent<Text>().text = prices[GotShoppedIndexes[2]] + "";
                ShoppedThings[GotShoppedIndexes[2]].AddComponent<Drag>();
                GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = true;
            }
             else if (SearchItems.IndexOf(AfterShopText.text) == GotShoppedIndexes[3])
            {
                ItemsNametxtP.transform.GetChild(3).GetComponent<Text>().text = AfterShopText.text;
                ItemsPricetxtP.transform.GetChild(3).GetComponent<Text>().text = prices[GotShoppedIndexes[3]] + "";
                ShoppedThings[GotShoppedIndexes[3]].AddComponent<Drag>();
                // Only the fourth slot totals the bill. For example, prices 3, 5, 2 and 4 give
                // "14", which is copied to the receipt text and parsed back into TotalShoppingBill
                // as 14.
                TotalBill.text = (prices[GotShoppedIndexes[0]] + prices[GotShoppedIndexes[1]] + prices[GotShoppedIndexes[2]] + prices[GotShoppedIndexes[3]]) + "";
                GameObject.Find("RECIETEBILLTXT").GetComponent<Text>().text = TotalBill.text;
                TotalShoppingBill = int.Parse(TotalBill.text);
                GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = true;

            }

            AfterShopText.text = null;
        }
    

    }

    public void NextClick()
    {
        LoadingScene.SceneNumber = 3;
        SceneManager.LoadScene("LoadingScene");

    }
}

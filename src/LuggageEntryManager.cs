/*
 * Shows the luggage, shopping and ticket prices taken from two shared managers. A keypad lets the
 * player type a sum, which is checked against the real total. Keypad presses build a string of
 * digits with at most two plus signs. The total button splits the string on plus and adds the
 * parts. A match shows a tick, disables the keypad and reveals the next controls a second later; a
 * mismatch shows a cross.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LuggageEntryManager : MonoBehaviour {

    public List<int> LuggagePrices;   
    public Text CalculatorTxt;
    public GameObject TextParent;
    string TempString;
    int StLength;
    int PlusCounter;
    int totalprice;
    bool TotalClickChk;
    public int LuggagePrice;
    public int ShoppingPrice;
    public int TicketPrice;
    int PreviousTotal;
    public List<Sprite> TickCrossShow;
    public GameObject Tick;
    public GameObject CalculatorBase;
    public GameObject Indicator;
    public GameObject NextBt;
	// Use this for initialization
	void Start () {
		
	}
    /// <summary>
    /// Awake reads TicketDataManager and CashRegM instances, so both must already exist. The
    /// selected character index picks both the luggage price and the ticket amount string, and that
    /// string must parse as an integer.
    /// </summary>
    private void Awake()
    {
        LuggagePrice = LuggagePrices[TicketDataManager.instance.PrevSelectedChar];
        ShoppingPrice = CashRegM.instance.TotalShoppingBill;
        TicketPrice = int.Parse(TicketDataManager.instance.Amount[TicketDataManager.instance.PrevSelectedChar]);
        // PreviousTotal is the expected answer, e.g. 300 + 150 + 50 = 500.
        PreviousTotal = LuggagePrice + ShoppingPrice + TicketPrice;

        TextParent.transform.GetChild(0).GetComponent<Text>().text = LuggagePrice + "";
        TextParent.transform.GetChild(1).GetComponent<Text>().text = ShoppingPrice + "";
        TextParent.transform.GetChild(2).GetComponent<Text>().text = TicketPrice + "";

    }
    // Update is called once per frame
    void Update () {
		
	}
    public void CalculatorBts(int button)
    {
        // After a total has been shown, the next press starts a fresh entry instead of appending
        // to the result.
        if(TotalClickChk)
        {
            CalculatorTxt.text = null;
            TotalClickChk = false;
            PlusCounter = 0;
            totalprice = 0;
        }
        TempString = CalculatorTxt.text;
        StLength = CalculatorTxt.text.Length;
        // Input is capped at 11 characters; further presses are ignored.
        if (StLength <12)
        {
            if (button != 11)
            {
                // Button 1 types 0 and button 10 types 9, because each button appends its value
                // minus one.
                CalculatorTxt.text = CalculatorTxt.text + (button - 1);
            }

            else if (button == 11 && StLength != 0 && PlusCounter < 2)
            {
                // A plus is refused on an empty display, directly after another plus, or once two
                // plus signs are in the entry.
                if(TempString[StLength-1] != '+')
                {
                    CalculatorTxt.text = CalculatorTxt.text + "+";
                    PlusCounter++;
                }             
            }
            Tick.GetComponent<SpriteRenderer>().enabled = false;       
        }
        Debug.Log("String Length is: " + StLength);
    }
    public void TotalBtClick()
    {
        if (CalculatorTxt.text != string.Empty)
        {
            TotalClickChk = true;
            totalprice = 0;
            TempString = CalculatorTxt.text;
            string[] CalArray = TempString.Split('+');
            for (int i = 0; i < CalArray.Length; i++)
            {
                int Value;
                // Parts that are not numbers are skipped, such as the empty part left by a
                // trailing plus: "120+80+" gives 200.
                if (int.TryParse(CalArray[i], out Value))
                    totalprice = totalprice + Value;
            }
            CalculatorTxt.text = totalprice + "";
            if (totalprice == PreviousTotal)
            {
                TextParent.transform.GetChild(3).GetComponent<Text>().text = totalprice + "";
                Tick.GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];
                for (int i = 0; i < CalculatorBase.transform.childCount; i++)
                {
                    CalculatorBase.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
                }
                // Invoke finds NextInvoke by its name string.
                Invoke("NextInvoke", 1);
            }
            else
            {
                Tick.GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];
            }
            Tick.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    void NextInvoke()
    {
        Indicator.SetActive(true);
        NextBt.SetActive(true);
    }
    public void NextClick(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
    }
}

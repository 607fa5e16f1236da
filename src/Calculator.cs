/*
 * Runs a cash-register keypad. Digits appends each pressed key to EnteredText and to the screen.
 * Key 13 parses that text, adds it to Valuesss, updates both bill texts, and moves the hints and
 * the pack onward. It reads CashRegistry's Price, HandIndi and WalletIntegar: the key whose number
 * equals Price moves the hint to Plus. TotalAll works out change as wallet minus bill and drops a
 * change prefab into the tray.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using System.Globalization;
using UnityEngine;
public class Calculator : MonoBehaviour
{
  /// <summary>
  /// Holds every committed entry. TotalSum is recomputed as their sum each time, so entries
  /// accumulate until the list is emptied elsewhere.
  /// </summary>
  public  List<float> Valuesss;
   public Text CalScreen;
    public Text BillText;
    public Text BillText1;
    public Text WalletAmount;
    public Text RemainingBalancetext;
    public float Numbers;
    /// <summary>
    /// Null after a commit or a clear. In C#, concatenating null with a string yields just the
    /// string, so the first key starts a fresh entry.
    /// </summary>
    string EnteredText;
    string KeyText;
    string AppendValuesList;
    float EnteredValue;
    public float TotalSum;
    int Clearint;
    public float ReturnCash;
    public GameObject[] Paisay;
    // Use this for initialization
    void Start()
    {

    }
    public void Digits(int Select)
    {
        // Disables the "cal" child at the Price index, so that child index must exist.
        GameObject.Find("cal").transform.GetChild(FindObjectOfType<CashRegistry>().Price).gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Plus").GetComponent<tk2dButton>().enabled = true;
        // Keys 11 and 12 type "0" and ".", and 13 commits the entry. Any other key types its own
        // number. For example, pressing 1, 2, 12, 5 builds "12.5".
        KeyText = string.Empty + Select;
        Clearint = Select;


        if (Select == 11)
        { KeyText = "0"; }
        if (Select == 12)
        { KeyText = "."; }
        if (Select == 13)
        {
                // Nothing typed or a malformed number leaves the press unanswered; the point is always '.'.
                if (!float.TryParse(EnteredText, NumberStyles.Float, CultureInfo.InvariantCulture, out EnteredValue)) return;
            GameObject.Find("Plus").GetComponent<tk2dButton>().enabled = false;
            Valuesss.Add(EnteredValue);
          TotalSum = Valuesss.Sum();
            BillText.text = "Bill : " + TotalSum;
            BillText1.text = "Bill : " + TotalSum;
            EnteredText = null;
            // Resetting Select makes the screen show "0" and makes the Price check below compare
            // against 0 instead of 13.
            Select = 0;
            CalScreen.text = string.Empty + Select;
            FindObjectOfType<CashRegistry>().HandIndi.GetComponent<SpriteRenderer>().enabled = false;
            FindObjectOfType<CashRegistry>().HandIndi.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("HandNew").GetComponent<SpriteRenderer>().enabled = true;
            // Enables the collider of the first object found with the Price tag.
            GameObject.FindGameObjectWithTag("Price").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("Pack").transform.DOMoveX(3.78f, .5f).SetEase(Ease.Linear);
        }
        else
        {
            EnteredText = EnteredText + KeyText;
            CalScreen.text = string.Empty + EnteredText;
        }


        // Runs after the key has been handled, so when the pressed key's number equals Price, Plus
        // ends up enabled and the hint moves onto it.
        if (Select == FindObjectOfType<CashRegistry>().Price)
        {
            FindObjectOfType<CashRegistry>().HandIndi.transform.position = new Vector2(GameObject.Find("Plus").transform.position.x, GameObject.Find("Plus").transform.position.y);
            GameObject.Find("Plus").GetComponent<tk2dButton>().enabled = true;

        }
    }
    /// <summary>
    /// Only the typed entry and the screen are reset. Valuesss and TotalSum keep their values.
    /// </summary>
    public void Clearall()
    {
        EnteredText = null;
        Clearint = 0;
        CalScreen.text = string.Empty + Clearint;
    }
    void TotalAll()
    {
        GameObject.Find("HandNew1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("HandNew1").GetComponent<Animator>().enabled = true;
        FindObjectOfType<CashRegistry>().HandIndi.GetComponent<SpriteRenderer>().enabled = false;
        FindObjectOfType<CashRegistry>().HandIndi.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Total").GetComponent<tk2dButton>().enabled = false;
        RemainingBalancetext.GetComponent<Text>().enabled = true;
        // For example, a wallet of 20 and a bill of 12.5 gives 7.5, shown as "Rem:7.5".
        ReturnCash = FindObjectOfType<CashRegistry>().WalletIntegar - TotalSum;
        RemainingBalancetext.text = "Rem:" + ReturnCash;
        GameObject.Find("Tray").transform.DOMoveY(-1.8f, 1);
        GameObject.Find("Tray").GetComponent<AudioSource>().Play();
        // Only wallets of 10 or 20 spawn a change prefab. It is parented to the tray so it moves
        // with the tray's 1 s drop, and its jump is delayed 1 s to start after that drop.
        if (FindObjectOfType<CashRegistry>().WalletIntegar == 10)
        {
            GameObject change = Instantiate(Paisay[0]);
            change.transform.parent = GameObject.Find("Tray").transform;
            change.transform.DOLocalJump(new Vector2(.54f, .67f), 1, 1, 1, false).SetEase(Ease.Linear).SetDelay(1.0f);
        }
        if (FindObjectOfType<CashRegistry>().WalletIntegar == 20)
        {
            GameObject change = Instantiate(Paisay[1]);
            change.transform.parent = GameObject.Find("Tray").transform;
            change.transform.DOLocalJump(new Vector2(1.424f, .679f), 1, 1, 1, false).SetEase(Ease.Linear).SetDelay(1.0f);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}

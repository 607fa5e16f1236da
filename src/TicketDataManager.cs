/*
 * Runs a ticket-entry scene built on the character and destination picked earlier, read from
 * ShoppingManager and TokenManager. Awake shows the matching ticket sprites. Start then walks the
 * character in, and the input field appears once that move finishes. The player types five fields
 * in order: seat, name, city, destination and amount. TextCounter tracks the current field and is
 * shared by Update, which sets the hint and input type, and EnterTicketData, which checks the
 * answer. When the fifth answer is correct, the receipt animates and the Next controls appear.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TicketDataManager : MonoBehaviour {

    /// <summary>
    /// These are parallel lists. Entry i holds the expected answer for character i, except
    /// Travelto, which is indexed by destination.
    /// </summary>
    public List<string> SeatNumbers, Names, CityNames, Travelto, Amount;
    /// <summary>
    /// Index 0 is the tick shown for a correct answer and index 1 the cross for a wrong one.
    /// </summary>
    public List<Sprite> TickCrossShow;
    public List<GameObject> Charcters;
    public List<Sprite> TicketsData;
    public List<Sprite> CountryNames;
    /// <summary>
    /// Prompt sprites are indexed by TextCounter, so this list needs entries 0 to 4.
    /// </summary>
    public List<Sprite> EnterTextSps;
    public InputField TicketEntry;
    public GameObject Ticket, LcdItemsP, TicketRecipte,Indicator,NextBt;
    public int PrevSelectedChar;
    public int TraveltoSelected;
    public Text HintText;
    public static TicketDataManager instance;
    /// <summary>
    /// The current field runs from 0 to 4. A value of 5 means every field has been answered
    /// correctly.
    /// </summary>
    public int TextCounter = 0;

    void Start()
    {
        CharEntrance();
    }

    void Update()
    {
        // While the field has focus, every frame hides the tick or cross, shows the hint and
        // switches to numeric input for seat and amount.
        if (TicketEntry.isFocused)
        {
            LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("HintBox").GetComponent<Image>().enabled = true;
            HintText.enabled = true;
            if (TextCounter == 0)
            {
                TicketEntry.contentType = InputField.ContentType.IntegerNumber;
                HintText.text = SeatNumbers[PrevSelectedChar];
            }
            else if (TextCounter == 1)
            {
                TicketEntry.contentType = InputField.ContentType.Standard; 
                HintText.text = Names[PrevSelectedChar];
            }
            else if (TextCounter == 2)
            {
                TicketEntry.contentType = InputField.ContentType.Standard; 
                HintText.text = CityNames[PrevSelectedChar];
            }
            else if (TextCounter == 3)
            {
                TicketEntry.contentType = InputField.ContentType.Standard; 
                HintText.text = Travelto[TraveltoSelected];
            }
            else if (TextCounter == 4)
            {
                TicketEntry.contentType = InputField.ContentType.IntegerNumber;
                HintText.text = Amount[PrevSelectedChar];
            }
        }

    }

    /// <summary>
    /// Awake runs before Start, so PrevSelectedChar is set before CharEntrance indexes Charcters
    /// with it.
    /// </summary>
    void Awake()
    {
        instance = this;
        PrevSelectedChar = ShoppingManager.instance.PrevSelectedChar;
        // CountryIndex is treated as one-based: a value of 1 selects CountryNames[0] and
        // Travelto[0].
        TraveltoSelected = TokenManager.instance.CountryIndex - 1;
        Charcters[PrevSelectedChar].SetActive(true);
        Ticket.GetComponent<SpriteRenderer>().sprite =TicketsData[PrevSelectedChar];
        Ticket.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = CountryNames[TraveltoSelected];
        LcdItemsP.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = EnterTextSps[0];


        TicketRecipte.GetComponent<SpriteRenderer>().sprite = TicketsData[PrevSelectedChar];
        TicketRecipte.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = CountryNames[TraveltoSelected];
        // The input and prompt stay hidden until AnimatorStop turns them back on after the
        // walk-in.
        TicketEntry.gameObject.SetActive(false);
        LcdItemsP.transform.GetChild(0).gameObject.SetActive(false);
    }

    void CharEntrance()
    {
        Charcters[PrevSelectedChar].GetComponent<Animator>().enabled = true;
        // The move to (0.89, -0.92) and the scale to 0.55 both run linearly for 3 seconds. Only
        // the move calls AnimatorStop on this object when it completes.
        iTween.MoveTo(Charcters[PrevSelectedChar], iTween.Hash("x", 0.89f, "y", -0.92f, "easetype", iTween.EaseType.linear, "time", 3.0f, "onComplete", "AnimatorStop", "onCompleteTarget", gameObject));
        iTween.ScaleTo(Charcters[PrevSelectedChar], iTween.Hash("x", 0.55f, "y", 0.55f, "easetype", iTween.EaseType.linear, "time", 3.0f));
    }

    void AnimatorStop()
    {
        Charcters[PrevSelectedChar].GetComponent<Animator>().enabled = false;
        TicketEntry.enabled = true;
        Ticket.SetActive(true);
        TicketEntry.gameObject.SetActive(true);
        LcdItemsP.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void EnterTicketData()
    {
        HintText.enabled = false;
        GameObject.Find("HintBox").GetComponent<Image>().enabled = false;
        // Empty text is ignored and leaves the tick or cross unchanged, though the hint is still
        // hidden.
        if (TicketEntry.text != string.Empty)
        {
            if (TextCounter == 0)
            {
                // An answer must equal the stored string exactly. IndexOf returns the first match,
                // so if one string appears at two indices, only the lower index counts as correct.
                if (SeatNumbers.Contains(TicketEntry.text) && SeatNumbers.IndexOf(TicketEntry.text) == PrevSelectedChar)
                {
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];
                    // The counter moves on at once, but the prompt changes one second later in
                    // NextEntryInvoke. Text submitted within that second is checked against the
                    // next field.
                    TextCounter++;
                    Invoke("NextEntryInvoke", 1f);
                }
                else
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];
            }
            else if (TextCounter == 1)
            {
                if (Names.Contains(TicketEntry.text) && Names.IndexOf(TicketEntry.text) == PrevSelectedChar)
                {
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];
                    TextCounter++;
                    Invoke("NextEntryInvoke", 1f);
                }
                else
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];
            }
            else if (TextCounter == 2)
            {
                if (CityNames.Contains(TicketEntry.text) && CityNames.IndexOf(TicketEntry.text) == PrevSelectedChar)
                {
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];
                    TextCounter++;
                    Invoke("NextEntryInvoke", 1f);
                }
                else
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];
            }

            else if (TextCounter == 3)
            {
                if (Travelto.Contains(TicketEntry.text) && Travelto.IndexOf(TicketEntry.text) == TraveltoSelected)
                {
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];
                    TextCounter++;
                    Invoke("NextEntryInvoke", 1f);
                }
                else
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];
            }

            else if (TextCounter == 4)
            {
                if (Amount.Contains(TicketEntry.text) && Amount.IndexOf(TicketEntry.text) == PrevSelectedChar)
                {
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];
                    TextCounter++;
                    Invoke("NextEntryInvoke", 1f);
                }
                else
                    LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];
            }
            // The tick or cross appears on every non-empty submission. Update hides it again the
            // next time the field is focused.
            LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    void NextEntryInvoke()
    {
        // The counter reaches 5 only after a correct amount, the last field.
        if (TextCounter == 5)
        {
            Debug.Log("Next Scene Came");
            TicketEntry.enabled = false;
            Ticket.SetActive(false);
            // The receipt squashes to a y scale of 0.26 over 2 seconds, then NextActive shows the
            // indicator and the next button.
            iTween.ScaleTo(TicketRecipte, iTween.Hash("y", 0.26f, "easetype", iTween.EaseType.linear, "time", 2f, "onComplete", "NextActive", "onCompleteTarget", gameObject));
        }
        else
        {
            TicketEntry.text = string.Empty;
            // The prompt for the next field comes from the counter: after a correct seat,
            // TextCounter is 1 and selects EnterTextSps[1].
            LcdItemsP.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = EnterTextSps[TextCounter];
            LcdItemsP.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    void NextActive()
    {
        Indicator.SetActive(true);
        NextBt.SetActive(true);

    }
    public void NextClick(int buildIndex)
    {
        // The button supplies the build index of the scene to load.
        SceneManager.LoadScene(buildIndex);
    }
}

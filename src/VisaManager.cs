/*
 * Runs a visa-issuing sequence for the character chosen earlier, whose index is read from
 * TokenManager and used as the shared index into every parallel list here. Each step enables the
 * next one: the entrance tween ends in AnimatorStop, which makes Machine clickable.
 * HandMachineClick schedules CharacterDetected, whose face button leads to FaceClick, which
 * schedules PassportRecognized to show the passport and the input fields. Each field check must
 * match that character's entry before the next field opens. A matching date moves the stamp in,
 * and VisaStamped, reached through VisaStampDetection, reveals the Next button.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;



public class VisaManager : MonoBehaviour

{

    public InputField PNumber, ChName, Date;



    public List<string> Pnumbers;



    public List<string> ChNames;



    public List<string> Dates;



    public GameObject Stamp;



    public List<Sprite> StampsSps;



    public List<Sprite> Passports;



    public List<Sprite> CahrsSps;



    public List<GameObject> Charcters;



    public List<Sprite> TickCrossShow;



    public GameObject Door1,Door2;



    public GameObject PassportDummy;



    public GameObject Machine,LCDItems,FaceMachine;



    public GameObject InputFieldParent;



    /// <summary>
    /// Index into Pnumbers, ChNames, Dates, CahrsSps, Passports and Charcters, so every one of
    /// those lists needs an entry at this index.
    /// </summary>
    public int PrevSelectedChar;



    public GameObject Indicator,NextBt;



    public Text HintText;

    void Awake ()
    {
        // Awake runs before Start, so the index is set before CharEntrance reads it;
        // TokenManager.instance must already exist here.
        PrevSelectedChar = TokenManager.instance.PrevSelectedChar;
        Charcters[PrevSelectedChar].SetActive(true);
    }
	

	void Start ()

    {

        CharEntrance();

    }



	/// <summary>
	/// While a field has focus, hides that field's tick/cross marker and shows the expected answer
	/// as a hint. PNumber maps to LCD child 5, ChName to 6 and Date to 7, the same children the
	/// check methods fill.
	/// </summary>
	void Update ()

    {

        if (PNumber.isFocused == true)

        {

            LCDItems.transform.GetChild(5).GetComponent<SpriteRenderer>().enabled = false;

            GameObject.Find("HintBox").GetComponent<Image>().enabled = true;

            HintText.enabled = true;

            HintText.text = Pnumbers[PrevSelectedChar];

        }

        if (ChName.isFocused == true)

        {

            LCDItems.transform.GetChild(6).GetComponent<SpriteRenderer>().enabled = false;

            GameObject.Find("HintBox").GetComponent<Image>().enabled = true;

            HintText.enabled = true;

            HintText.text = ChNames[PrevSelectedChar];

        }

        if (Date.isFocused == true)

        {

            LCDItems.transform.GetChild(7).GetComponent<SpriteRenderer>().enabled = false;

            GameObject.Find("HintBox").GetComponent<Image>().enabled = true;

            HintText.enabled = true;

            HintText.text = Dates[PrevSelectedChar];

        }

    }



    void CharEntrance()

    {

        Charcters[PrevSelectedChar].GetComponent<SpriteRenderer>().sortingOrder = 9;

        Charcters[PrevSelectedChar].transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 9;

        Charcters[PrevSelectedChar].GetComponent<Animator>().enabled = true;

        // Character 4 gets its own target position and, afterwards, sorting order 3 instead of the
        // 9 set above. Both branches take 3 seconds and call AnimatorStop on this object when the
        // move finishes.
        if(PrevSelectedChar != 4)

        {

            iTween.MoveTo(Charcters[PrevSelectedChar], iTween.Hash("x", .96f, "y", -0.52f, "easetype", iTween.EaseType.linear, "time", 3.0f, "onComplete", "AnimatorStop", "onCompleteTarget", gameObject));

            iTween.ScaleTo(Charcters[PrevSelectedChar], iTween.Hash("x", .5f, "y", .5f, "easetype", iTween.EaseType.linear, "time", 3.0f));

        }

        else

        {

            iTween.MoveTo(Charcters[PrevSelectedChar], iTween.Hash("x", 1.24f, "y", -.87f, "easetype", iTween.EaseType.linear, "time", 3.0f, "onComplete", "AnimatorStop", "onCompleteTarget", gameObject));

            iTween.ScaleTo(Charcters[PrevSelectedChar], iTween.Hash("x", .5f, "y", .5f, "easetype", iTween.EaseType.linear, "time", 3.0f));

            Charcters[PrevSelectedChar].GetComponent<SpriteRenderer>().sortingOrder = 3;

        }

    }



    void AnimatorStop()

    {

        Charcters[PrevSelectedChar].GetComponent<Animator>().enabled = false;

        // Machine pulses in a loop until HandMachineClick stops the tween and sets its scale to
        // 0.9.
        iTween.ScaleTo(Machine, iTween.Hash("x", 1f, "y", 1f, "easetype", iTween.EaseType.linear, "time", 0.4f, "looptype", iTween.LoopType.loop));

        Machine.GetComponent<tk2dButton>().enabled = true;

    }



    public void HandMachineClick()

    {

        iTween.Stop(Machine);

        Machine.transform.localScale = new Vector3(.9f,.9f,.9f);

        Charcters[PrevSelectedChar].transform.GetChild(2).gameObject.SetActive(true);

        LCDItems.transform.GetChild(0).GetComponent<Animator>().enabled = true;

        LCDItems.transform.GetChild(1).gameObject.SetActive(true);

        // CharacterDetected runs 3 seconds after the click, ending the scanning animation started
        // here.
        Invoke("CharacterDetected", 3.0f);

    }



    void CharacterDetected()

    {

        LCDItems.transform.GetChild(0).GetComponent<Animator>().enabled = false;

        LCDItems.transform.GetChild(1).gameObject.SetActive(false);

        LCDItems.transform.GetChild(2).transform.GetComponent<SpriteRenderer>().sprite = CahrsSps[PrevSelectedChar];

        LCDItems.transform.GetChild(2).transform.GetComponent<SpriteRenderer>().enabled = true;

        // The face sprite pulses until FaceClick stops this tween, resets the scale and disables
        // the button.
        iTween.ScaleTo(LCDItems.transform.GetChild(2).gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "easetype", iTween.EaseType.linear, "time", 0.4f, "looptype", iTween.LoopType.loop));

        LCDItems.transform.GetChild(2).GetComponent<tk2dButton>().enabled = true;



    }



    public void FaceClick()

    {

        iTween.Stop(LCDItems.transform.GetChild(2).gameObject);

        LCDItems.transform.GetChild(2).localScale = new Vector3(1f, 1f, 1f);

        iTween.MoveTo(FaceMachine,iTween.Hash("y",2.19f,"easetype", iTween.EaseType.linear, "time", 1.5f, "onComplete", "FaceMachineAnimOn", "onCompleteTarget", gameObject));

        LCDItems.transform.GetChild(2).GetComponent<tk2dButton>().enabled = false;

        // The 5-second delay is counted from the click, not from the 1.5-second move, so the scan
        // shown by FaceMachineAnimOn stays up about 3.5 seconds.
        Invoke("PassportRecognized", 5.0f);

    }



    void FaceMachineAnimOn()

    {

        FaceMachine.GetComponent<Animator>().enabled = true;

        LCDItems.transform.GetChild(4).gameObject.SetActive(true);

    }



    void PassportRecognized()

    {

        LCDItems.transform.GetChild(4).gameObject.SetActive(false);

        PassportDummy.GetComponent<SpriteRenderer>().sprite = Passports[PrevSelectedChar];

        PassportDummy.SetActive(true);

        LCDItems.transform.GetChild(3).gameObject.SetActive(true);

        InputFieldParent.SetActive(true);

        // Sends FaceMachine back up after the passport appears.
        iTween.MoveTo(FaceMachine, iTween.Hash("y", 4.37f, "easetype", iTween.EaseType.linear, "time", 1.5f));

    }



    public void OkCheck()

    {

        // Succeeds only if all three texts exist and their first-match indices are equal. For
        // example, entries at index 2 in all three lists give "I Found it", while a name from
        // index 1 gives "Inner Not Found". It only logs.
        if (Pnumbers.Contains(PNumber.text) && ChNames.Contains(ChName.text) && Dates.Contains(Date.text))

        {

            if (Pnumbers.IndexOf(PNumber.text) == ChNames.IndexOf(ChName.text) && ChNames.IndexOf(ChName.text) == Dates.IndexOf(Date.text))

            {

                Debug.Log("I Found it");

            }

            else

            {

                Debug.Log("Inner Not Found");

            }

        }

        else

        {

            Debug.Log("Not Found");

        }

    }



    public void PassNumberCheck()

    {

        HintText.enabled = false;

        GameObject.Find("HintBox").GetComponent<Image>().enabled = false;

        // Empty input returns without changing anything, so the marker stays hidden.
        if (PNumber.text != string.Empty)

        {

            // IndexOf returns the first match, or -1 if there is none, so the answer counts only
            // when its first occurrence is at the character's index. With PrevSelectedChar 2 and
            // Pnumbers[0] equal to Pnumbers[2], typing that value gives a cross.
            if (Pnumbers.IndexOf(PNumber.text) == PrevSelectedChar)

            {

                LCDItems.transform.GetChild(5).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];

                // InputFieldParent children are ordered number, name, date. A correct answer locks
                // this field and reveals the next one.
                InputFieldParent.transform.GetChild(0).GetComponent<InputField>().enabled = false;

                InputFieldParent.transform.GetChild(1).gameObject.SetActive(true);

            }

            else

            {

                // A wrong answer leaves the field editable for another try.
                LCDItems.transform.GetChild(5).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];

            }

            LCDItems.transform.GetChild(5).GetComponent<SpriteRenderer>().enabled = true;

        }

    }



    public void PassNameCheck()

    {

        HintText.enabled = false;



        GameObject.Find("HintBox").GetComponent<Image>().enabled = false;

        if (ChName.text != string.Empty)

        {

            // Same rule as the passport number, applied to LCD child 6 and field child 1, which
            // unlocks field child 2.
            if (ChNames.IndexOf(ChName.text) == PrevSelectedChar)

            {

                LCDItems.transform.GetChild(6).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];

                InputFieldParent.transform.GetChild(1).GetComponent<InputField>().enabled = false;

                InputFieldParent.transform.GetChild(2).gameObject.SetActive(true);

            }

            else

            {

                LCDItems.transform.GetChild(6).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];

            }

            LCDItems.transform.GetChild(6).GetComponent<SpriteRenderer>().enabled = true;

        }

    }



    public void PassDateCheck()

    {

        HintText.enabled = false;



        GameObject.Find("HintBox").GetComponent<Image>().enabled = false;

        if (Date.text != string.Empty)

        {

            // A correct date is the last field, so it moves the stamp in instead of opening
            // another field.
            if (Dates.IndexOf(Date.text) == PrevSelectedChar)

            {

                LCDItems.transform.GetChild(7).GetComponent<SpriteRenderer>().sprite = TickCrossShow[0];

                InputFieldParent.transform.GetChild(2).GetComponent<InputField>().enabled = false;

                // StampIndicatorOn runs when the stamp reaches its place.
                iTween.MoveTo(Stamp, iTween.Hash("x", 3.38f, "y", -2.05f, "easetype", iTween.EaseType.linear, "time", 2f, "onComplete", "StampIndicatorOn", "onCompleteTarget", gameObject));



            }

            else

            {

                LCDItems.transform.GetChild(7).GetComponent<SpriteRenderer>().sprite = TickCrossShow[1];

            }

            LCDItems.transform.GetChild(7).GetComponent<SpriteRenderer>().enabled = true;

        }

    }



    void StampIndicatorOn()

    {

        // Drag is added only after the stamp arrives. VisaStampDetection removes it again when the
        // stamp touches the passport.
        Stamp.AddComponent<Drag>();

        GameObject.Find("Stampindicator").GetComponent<SpriteRenderer>().enabled = true;

    }



    public void VisaStamped()

    {

        // CountryIndex is treated as 1-based: CountryIndex 1 picks StampsSps[0], so it must be at
        // least 1.
        PassportDummy.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = StampsSps[TokenManager.instance.CountryIndex-1];

        PassportDummy.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;

        PassportDummy.transform.GetChild(1).gameObject.SetActive(true);

        Stamp.SetActive(false);

        // The Next button appears 1 second after stamping.
        Invoke("NextLoading", 1.0f);

    }

    

    public void NextLoading()

    {

        Indicator.SetActive(true);

        NextBt.SetActive(true);

    }



    /// <summary>
    /// Loads whichever build index the caller passes.
    /// </summary>
    public void NextClick(int buildIndex)

    {

        // The button supplies buildIndex.
        SceneManager.LoadScene(buildIndex);

    }

}

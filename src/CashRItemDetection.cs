/*
 * Reacts to a bought item being dragged into this trigger. It plays a click and the "glitter4"
 * particles, then reads the item's Shop1–Shop4 tag, removes its Drag component and pins it at a
 * fixed spot. Tags 1–3 slide the next shopped item (CashRegM slot 1–3) in to x = -3.36 and reopen
 * the search field, so items pass the register one at a time. Shop4 grows the receipt instead, and
 * after 0.9 s RecipteInvo reveals the bill and the next controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashRItemDetection : MonoBehaviour {

    public GameObject SearchField;
    public GameObject Indicator;
    public GameObject NextBt;

	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnTriggerEnter(Collider col)
    {

        elnerex_namespace.elnerex.click();
        GameObject.Find("glitter4").GetComponent<ParticleSystem>().Play();
        // Removing Drag stops the item from being moved again. The tag chain is fixed, so an item
        // tagged Shop1 always brings in the object at GotShoppedIndexes[1], Shop2 the one at index
        // 2, and so on.
        if (col.transform.tag == "Shop1")
        {
            Destroy(col.transform.GetComponent<Drag>());
            col.transform.position = new Vector2(-7.3f,-2.09f);
            iTween.MoveTo(CashRegM.instance.ShoppedThings[CashRegM.instance.GotShoppedIndexes[1]], iTween.Hash("x", -3.36f, "easetype", iTween.EaseType.linear, "time", 1.2f));
            // Only the first item turns on the parent's second child.
            transform.parent.transform.GetChild(1).gameObject.SetActive(true);
            SearchField.SetActive(true);
            // The register indicator stays hidden until CashRegM.AddTobill turns it on again for
            // the next billed item.
            GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = false;
              
        }
        else if (col.transform.tag == "Shop2")
        {
            Destroy(col.transform.GetComponent<Drag>());
            col.transform.position = new Vector2(-7.3f, -2.09f);
            iTween.MoveTo(CashRegM.instance.ShoppedThings[CashRegM.instance.GotShoppedIndexes[2]], iTween.Hash("x", -3.36f, "easetype", iTween.EaseType.linear, "time", 1.2f));
            SearchField.SetActive(true);
            GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = false;
              
              
        }
        else if (col.transform.tag == "Shop3")
        {
            Destroy(col.transform.GetComponent<Drag>());
            col.transform.position = new Vector2(-7.3f, -2.09f);
            iTween.MoveTo(CashRegM.instance.ShoppedThings[CashRegM.instance.GotShoppedIndexes[3]], iTween.Hash("x", -3.36f, "easetype", iTween.EaseType.linear, "time", 1.2f));
            SearchField.SetActive(true);
            GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = false;
              
        }
        else if (col.transform.tag == "Shop4")
        {
            Destroy(col.transform.GetComponent<Drag>());
            col.transform.position = new Vector2(-7.3f, -2.09f);
            iTween.ScaleTo(GameObject.Find("RECIETE"),iTween.Hash("y",0.25f, "easetype",iTween.EaseType.linear, "time",1.2f));
            SearchField.SetActive(true);
            // The 0.9 s delay lets most of the 1.2 s receipt scale play before its text appears.
            Invoke("RecipteInvo",0.9f);
            GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = false;
              
              
        }
    }

    /// <summary>
    /// Runs once, after the last item; it shows the bill text and then the indicator and next
    /// button.
    /// </summary>
    void RecipteInvo()
    {
        GameObject.Find("RECIETEBILLTXT").GetComponent<Text>().enabled = true;
        Indicator.SetActive(true);
        NextBt.SetActive(true);
    }
    
}

/*
 * Each click on this object alternates the two Hands, and each hand's first child, between shown
 * and faded out. Its own sprite swaps between Handicon[0] and Handicon[1] to match.
 */
using UnityEngine;
using DG.Tweening;
public class HanddisableScript : MonoBehaviour
{
    public GameObject[] Hands;
    /// <summary>
    /// Counts clicks: 1 is the shown state, and after the second click it is reset to 0 so the
    /// cycle repeats.
    /// </summary>
    int A;
    public Sprite[] Handicon;
    void Start()
    {


    }

    void OnMouseDown()
    {
        A++;
        if (A == 1)
        {
            // Each hand needs a first child with a SpriteRenderer, because GetChild(0) is faded
            // alongside it.
            Hands[0].GetComponent<SpriteRenderer>().DOFade(0f,0);
            Hands[0].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(0f,0);
            Hands[1].GetComponent<SpriteRenderer>().DOFade(0f,0);
            Hands[1].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(0f,0);


            Hands[0].GetComponent<SpriteRenderer>().DOFade(1f,0);
            Hands[1].GetComponent<SpriteRenderer>().DOFade(1f,0);
            Hands[1].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1f,0);
            Hands[0].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1f,0);

            gameObject.GetComponent<SpriteRenderer>().sprite = Handicon[0];
            Debug.Log("A");
        }
        if (A == 2)
        {
            Hands[0].GetComponent<SpriteRenderer>().DOFade(0f,0);
            Hands[0].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(0f,0);
            Hands[1].GetComponent<SpriteRenderer>().DOFade(0f,0);
            Hands[1].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(0f,0);
             gameObject.GetComponent<SpriteRenderer>().sprite = Handicon[1];
            A = 0;

        }


    }
    void Update()
    {


    }


}

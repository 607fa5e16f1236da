/*
 * Counts taps on one slime piece and sends a part flying into the bowl on each tap. On every third
 * tap it either hands the tapping role to the next numbered piece or finishes the step. Each tap's
 * part is spawned at a position from KnifeCollide.PSTS1 chosen by FloralSlimeScript.C, and becomes
 * masked half a second later. Once C has reached 5, the third tap moves the machine and bowl,
 * masks the bowl's children and shows the second hand hint. FloralSlimeScript holds the shared
 * counter C, the Parts prefabs and the New flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FloralDown : MonoBehaviour {

    /// <summary>
    /// Tap counter for this piece, set back to 0 on the third tap.
    /// </summary>
    int A;

    int B;

    /// <summary>
    /// Index into FloralSlimeScript.Parts; it advances only after a spawned part has been masked.
    /// </summary>
    int partIndex;

    void Start()
    {

    }

    void OnMouseDown()
    {
        // PartsInst runs synchronously up to its first yield, so the part is placed using C before
        // the increment below changes it.
        A++;

        // Run on FloralSlimeScript, since the third tap destroys this piece before the part is masked.
        FindObjectOfType<FloralSlimeScript>().StartCoroutine(PartsInst());
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;

        GameObject.Find("ClickNew").GetComponent<AudioSource>().Play();

        // For example, with C at 2 the third tap makes C 3, and the GameObject named "3" becomes
        // the next tappable piece.
        if (A == 3)
        {
            if (FindObjectOfType<FloralSlimeScript>().C < 5)
            {
                FindObjectOfType<FloralSlimeScript>().C++;
                // Adding "" to C turns the number into the object's name, so pieces must be named
                // by their counter value.
                GameObject.Find("" + FindObjectOfType<FloralSlimeScript>().C).AddComponent<FloralDown>();
                GameObject.Find("" + FindObjectOfType<FloralSlimeScript>().C).AddComponent<BoxCollider>();
                A = 0;
                Destroy(gameObject);  
                FindObjectOfType<FloralSlimeScript>().New = 0;
            }
            else
            {
                A = 0;
                Destroy(gameObject);
                Debug.Log(FindObjectOfType<FloralSlimeScript>().C);
                FindObjectOfType<FloralSlimeScript>().New = 0;

                GameObject.Find("Machine").transform.DOJump(new Vector2(1.75f, -0.52f), 0.5f, 1, 0.5f).SetEase(Ease.Linear).SetDelay(2);
                GameObject.Find("bowl").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("bowl").transform.DOMove(new Vector2(-2.56f, 0), 0.5f).SetEase(Ease.InOutBack).SetDelay(1);

                // The loop starts at child index 2, so the first two children of the bowl keep
                // their mask setting.
                for (int a= 2; a < GameObject.Find("bowl").transform.childCount; a++)
                {
                    GameObject.Find("bowl").transform.GetChild(a).gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
                }
                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("hand2").GetComponent<Animator>().enabled = true;                
            }   
        }

    }

    /// <summary>
    /// Spawns Parts[partIndex] at PSTS1[C], so PSTS1 needs an entry at every counter value up to 5.
    /// </summary>
    IEnumerator PartsInst()
    {
        GameObject part = Instantiate(FindObjectOfType<FloralSlimeScript>().Parts[partIndex]);

        part.transform.position = FindObjectOfType<KnifeCollide>().PSTS1[FindObjectOfType<FloralSlimeScript>().C];

        // Each part lands at a random point with x between 2.414 and 3.58 and y between -1.6 and
        // -0.72.
        part.transform.DOJump(new Vector2(UnityEngine.Random.Range(2.414f, 3.58f), UnityEngine.Random.Range(-1.6f, -0.72f)), 1, 1, 1).SetEase(Ease.Linear);

        part.GetComponent<SpriteRenderer>().sortingOrder = 23;
        // Parenting the part to the bowl makes it move with the bowl in the final step.
        part.transform.parent = GameObject.Find("bowl").transform;

        // The half-second wait lets most of the one-second jump play before the bowl's mask clips
        // the part.
        yield return new WaitForSeconds(0.5f);
        part.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        partIndex++;
    }

    // Update is called once per frame
    void Update()
    {

    }
}

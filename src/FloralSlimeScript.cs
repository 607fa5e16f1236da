/*
 * Holds the shared state for the floral slime step: the piece counter C, the Parts prefabs and the
 * New flag, which FloralDown reads and updates. Start hides the banner ad. The next coroutine
 * attaches Drag to Bowl1, swaps the background and moves the pan and the bowl. It then removes the
 * Next and Machine objects, and after a second lines Mask2 up with Bowl1 so the powder shows only
 * inside it. Escape loads scene 14.
 */
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FloralSlimeScript : MonoBehaviour {

    /// <summary>
    /// FloralDown advances C while it is below 5 and uses it both as a piece name and as an index
    /// into PSTS1.
    /// </summary>
    public int C;
    public GameObject[] Parts;

    /// <summary>
    /// FloralDown sets this to 0 after each third tap.
    /// </summary>
    public int New;

    public Sprite Bgss;

    void Start()
    {
        ElneRexAds.Hide_Banner();
    }

    IEnumerator next()
    {
        GameObject.Find("Bowl1").AddComponent<Drag>();

        yield return new WaitForSeconds(0.5f);
        GameObject.Find("bg").GetComponent<SpriteRenderer>().sprite = Bgss;

        GameObject.Find("SlimePan").transform.DOJump(new Vector2(-1.4f, 0), 1, 1, 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Bowl1").transform.DOJump(new Vector2(3.21f, 0), 1, 1, 0.5f).SetEase(Ease.Linear);
        Destroy(GameObject.Find("Next"));
        Destroy(GameObject.Find("Machine"));

        // Waiting one second lets the half-second jump of Bowl1 finish, so Mask2 is placed at the
        // bowl's resting position.
        yield return new WaitForSeconds(1);
        GameObject.Find("Mask2").transform.position = GameObject.Find("Bowl1").transform.position;
        GameObject.Find("Floral-powder").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;

    }
    void Next1()
    {
        Application.LoadLevel(09);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {

            Application.LoadLevel(14);
        }
    }
}

/*
 * When an object tagged Hit enters, the coroutine hides a hint hand and removes dragging. It then
 * makes five jump-and-drop passes through the PSTS points; each pass moves the object named by the
 * pass index to its PSTS1 point and plays a cutting sound. A sixth piece then moves, the object
 * jumps off and is destroyed, a bowl jumps in, and the collider of object 0 and a second hint are
 * enabled. PSTS needs at least five entries, and PSTS1 and Orders at least six.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using elnerex_namespace;

public class KnifeCollide : MonoBehaviour
{
    float A = -0.79f;
    float X = -0.85f;
    public List<int> Orders;
    public List<Vector2> PSTS;
    public List<Vector2> PSTS1;
    int B;
    // Use this for initialization
    void Start()
    {

    }
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "Hit")
        {
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(other.GetComponent<Drag>());
            other.GetComponent<BoxCollider>().enabled = false;
            for (int i = 0; i < 5; i++)
            {
                // B advances once per pass and picks that pass's sort order from Orders.
                other.GetComponent<SpriteRenderer>().sortingOrder = Orders[B];
                other.transform.DOJump(PSTS[i], 2, 1, 0.5f).SetEase(Ease.Linear);
                yield return new WaitForSeconds(0.5f);
                other.transform.DOMoveY(-2.32f, 1).SetEase(Ease.Linear);
                yield return new WaitForSeconds(1f);
                GameObject.Find("" + i).transform.DOMove(PSTS1[i], 0.2f).SetEase(Ease.Linear);
                GameObject.Find("CuttingS").GetComponent<AudioSource>().Play();
                B++;
            }
            GameObject.Find("" + 5).transform.DOMove(PSTS1[5], 0.2f).SetEase(Ease.Linear);
            other.GetComponent<SpriteRenderer>().sortingOrder = Orders[5];
            elnerex.amazing();
            elnerex.particles_2();
            other.transform.DOJump(new Vector2(3.09f, -1.32f), 1, 1, 1).SetEase(Ease.Linear);
            Destroy(other.gameObject, 1);
            yield return new WaitForSeconds(1f);
            GameObject.Find("bowl").transform.DOJump(new Vector2(2.97f, -1.17f), 1, 1, 1).SetEase(Ease.Linear);
            // Removing this collider keeps a later entry from starting the sequence again.
            Destroy(this.gameObject.GetComponent<BoxCollider>());
            GameObject.Find("0").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}

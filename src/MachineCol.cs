/*
 * When an object tagged Hit enters, the coroutine hides a hint hand, registers the hit and removes
 * dragging. It then jumps, tilts and scales the object onto the machine. One second later it plays
 * the particle system on the object's second child, raises this object's first child and slides
 * Mask1. Three seconds after that, the object slides away and is destroyed, Bowl1 jumps in, the
 * Arrow animation plays, and Hathi's collider is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using elnerex_namespace;

public class MachineCol : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "Hit")
        {
            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
            elnerex.hit(other.gameObject);
            Destroy(other.GetComponent<Drag>());
            other.GetComponent<BoxCollider>().enabled = false;
            other.transform.DOJump(new Vector2(0.42f, 2.17f), 0.5f, 1, 1).SetEase(Ease.Linear);
            other.transform.DORotate(new Vector3(0f, 0f, -58.05f), 1, RotateMode.Fast).SetEase(Ease.InOutBack);
            other.transform.DOScale(new Vector2(0.92f, 0.92f), 1).SetEase(Ease.InOutBack);
            yield return new WaitForSeconds(1);
            other.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
            this.gameObject.transform.GetChild(0).gameObject.transform.DOLocalMoveY(1.389f, 3).SetEase(Ease.Linear).SetDelay(0.5f);
            GameObject.Find("Mask1").transform.DOLocalMove(new Vector2(2.23f, 0.17f), 2).SetEase(Ease.Linear);
            yield return new WaitForSeconds(3);
            other.transform.DOMoveX(8, 1).SetEase(Ease.Linear);
            Destroy(other.gameObject,2);
            GameObject.Find("Bowl1").transform.DOJump(new Vector2(-0.44f,-1.82f), 1, 1, 0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
            GameObject.Find("Arrow").GetComponent<DOTweenAnimation>().DOPlayById("1");
            GameObject.Find("Arrow").GetComponent<SpriteRenderer>().enabled = true;
            // Removing this trigger's collider and rigidbody stops further entries from rerunning
            // the sequence.
            Destroy(this.gameObject.GetComponent<BoxCollider>());
            Destroy(this.gameObject.GetComponent<Rigidbody>());
            GameObject.Find("Hathi").GetComponent<BoxCollider>().enabled = true;
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}

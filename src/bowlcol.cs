/*
 * Runs a pouring sequence when an object enters this trigger, chosen by the object's tag. Each
 * branch removes DragNew1, disables the object's collider, tweens it to a pour spot and tilts it,
 * plays particles and sound, and grows a named scene object to full size. It then slides the
 * object off to x = 8 and either brings the object back or makes another object jump in. Tag1
 * reads and advances the shared GameManager.Instance.FlavColor counter, which lets the same bottle
 * pour four times.
 */
using elnerex_namespace;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class bowlcol : MonoBehaviour
{
    
    /// <summary>
    /// Sprites set in the Inspector: Jugg goes on the Tag2 object as it pours, and Boraxxxx goes on
    /// the Tag5 object.
    /// </summary>
    public Sprite Jugg,Boraxxxx;
    // Start is called before the first frame update
    void Start()
    {

        
    }

    /// <summary>
    /// Unity runs this as a coroutine, so each entry starts its own run and the waits pause only
    /// that run.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        
            if (col.tag == "Tag1")
            {
            // Removing DragNew1 and turning off the collider first stops the player from dragging
            // the object mid-pour and stops it from firing this trigger again.
            Destroy(col.GetComponent<DragNew1>());
            col.GetComponent<BoxCollider>().enabled = false;
                // FlavColor picks the pour spot, reached in 0.5 s, and the object then rises from
                // 1 s to 3 s. For example, a value of 1 moves it to (-2.09, 1.55) and then up to Y
                // 2.01. A value outside 0 to 3 leaves it where it is.
                if (GameManager.Instance.FlavColor == 0)
                {
                    col.transform.DOMove(new Vector2(-2.66f, 0.49f), 0.5f).SetEase(Ease.InOutBack);
                    col.transform.DOMoveY(0.94f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                }
                if (GameManager.Instance.FlavColor == 1)
                {
                    col.transform.DOMove(new Vector2(-2.09f, 1.55f), 0.5f).SetEase(Ease.InOutBack);
                    col.transform.DOMoveY(2.01f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                }
                if (GameManager.Instance.FlavColor == 2)
                {
                    col.transform.DOMove(new Vector2(-2.09f, -0.03f), 0.5f).SetEase(Ease.InOutBack);
                    col.transform.DOMoveY(0.94f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                }
                if (GameManager.Instance.FlavColor == 3)
                {
                    col.transform.DOMove(new Vector2(-1.03f, 1.55f), 0.5f).SetEase(Ease.InOutBack);
                    col.transform.DOMoveY(0.94f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                }
                // The tilt starts at 0.5 s, when the move has ended, and finishes at 1 s, when the
                // wait below resumes.
                col.transform.DORotate(new Vector3(0, 0, 89.31f), 0.5f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                yield return new WaitForSeconds(1f);
                GameObject.Find("Mask").transform.DOLocalMoveY(-1.87f, 4f);
                // Effects are found by name from the counter before it is incremented, so a
                // FlavColor of 2 plays the particles and sound on P2.
                GameObject.Find("P" + GameManager.Instance.FlavColor)
                .GetComponent<ParticleSystem>().Play();
                GameObject.Find("P" + GameManager.Instance.FlavColor).GetComponent<AudioSource>().Play();
                col.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                // The matching colour layer grows over 3 s: 0 is Green, 1 is Yellow, 2 is Blue and
                // 3 is Red.
                if (GameManager.Instance.FlavColor == 0)
                {
                    GameObject.Find("Green").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack);
                }
                if (GameManager.Instance.FlavColor == 1)
                {
                    GameObject.Find("Yellow").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack);
                }
                if (GameManager.Instance.FlavColor == 2)
                {
                    GameObject.Find("Blue").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack);
                }
                if (GameManager.Instance.FlavColor == 3)
                {
                    GameObject.Find("Red").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack);
                }


                // Waits out the layer growth before the burst and the slide to x = 8. The further
                // 1 s lets that slide finish before the counter changes.
                yield return new WaitForSeconds(3f);
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                col.transform.DOMoveX(8f, 1f).SetEase(Ease.InOutBack);
                yield return new WaitForSeconds(1f);
                   // Incrementing here makes the rest of the branch set up the next colour. After
                   // the first pour the counter goes from 0 to 1, so Colors[1] and Bottles[1] are
                   // applied.
                   GameManager.Instance.FlavColor++;
                  // After the fourth pour the counter reaches 4. The bottle then stays at x = 8
                  // with its collider off and no DragNew1, and Waterjug jumps to PSTS[0] instead.
                  if (GameManager.Instance.FlavColor == 4)
                  {
                    GameObject.Find("Waterjug").transform.DOJump(FindObjectOfType<Gliscript>().PSTS[0], 1f, 1, 0.5f).SetEase(Ease.Linear);
                }
                else
                {
                    col.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<Gliscript>().Colors[GameManager.Instance.FlavColor];
                    col.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<Gliscript>().Bottles[GameManager.Instance.FlavColor];
                    // A zero duration snaps Mask back to its local origin at once, undoing the
                    // lowering from this pour.
                    GameObject.Find("Mask").transform.DOLocalMove(new Vector2(0, 0), 0);

                    // The bottle is set upright at once and moves back to PSTS[0] over 1 s, after
                    // a 1 s delay. DragNew1 and the collider return after the wait below, so the
                    // bottle can be dragged into this trigger again.
                    col.transform.DOMove(FindObjectOfType<Gliscript>().PSTS[0], 1f).SetEase(Ease.InOutBack).SetDelay(1);
                    col.transform.DORotate(new Vector3(0, 0, 0), 0);
                    GameObject.Find("cap").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(1f);
                col.gameObject.AddComponent<DragNew1>();
                col.GetComponent<BoxCollider>().enabled = true;
                }

            }
            // Tag2 to Tag5 share one pattern. Each moves the object to a spot, tilts it to 69.83°
            // by 1 s and raises it from 1 s to 3 s. At 1 s it plays the effects on the object's
            // first child and starts growing a named object 0.5 s later.
            if (col.tag == "Tag2")
            {
            Destroy(col.GetComponent<DragNew1>());
            col.GetComponent<BoxCollider>().enabled = false;
                col.transform.DOMove(new Vector2(-1.77f, 0.94f), 0.5f).SetEase(Ease.InOutBack);
                col.transform.DOMoveY(1.55f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                col.transform.DORotate(new Vector3(0, 0, 69.83f), 0.5f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                yield return new WaitForSeconds(1f);
                col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
                col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
                col.GetComponent<SpriteRenderer>().sprite = Jugg;
                GameObject.Find("water").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                // With this 4 s delay the slide starts as the 4 s wait ends, about 5 s after
                // entry, once the growth of water has finished at 4.5 s.
                col.transform.DOMoveX(8f, 1f).SetDelay(4f);
          
                yield return new WaitForSeconds(4f);
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                
                // Glue jumps to (1.69, 0). Borax and Spoon land on the same spot in later
                // branches, while SpoonA lands at (2, 0).
                GameObject.Find("Glue").transform.DOJump(new Vector2(1.69f, 0f), 1f, 1, 0.5f).SetEase(Ease.Linear);
            }
            // Like Tag1, Tag3 also lowers Mask over 4 s, and it ends with elnerex.fantastic()
            // instead of the Hit_03 burst.
            if (col.tag == "Tag3")
            {
            Destroy(col.GetComponent<DragNew1>());
            col.GetComponent<BoxCollider>().enabled = false;
                col.transform.DOMove(new Vector2(-0.45f, 0.94f), 0.5f).SetEase(Ease.InOutBack);
                col.transform.DOMoveY(1.55f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                col.transform.DORotate(new Vector3(0, 0, 69.83f), 0.5f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                yield return new WaitForSeconds(1f);
                GameObject.Find("Mask").transform.DOLocalMoveY(-1.87f, 4f);
                col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
                col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
                GameObject.Find("Layer (1)").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                col.transform.DOMoveX(8f, 1f).SetDelay(4f);
                
                yield return new WaitForSeconds(4f);
                elnerex.fantastic();

                GameObject.Find("SpoonA").transform.DOJump(new Vector2(2f, 0f), 1f, 1, 0.5f).SetEase(Ease.Linear);
            }
            if (col.tag == "Tag4")
            {
            Destroy(col.GetComponent<DragNew1>());
            col.GetComponent<BoxCollider>().enabled = false;
                col.transform.DOMove(new Vector2(-1.34f, 0.94f), 0.5f).SetEase(Ease.InOutBack);
                col.transform.DOMoveY(1.55f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                col.transform.DORotate(new Vector3(0, 0, 69.83f), 0.5f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                yield return new WaitForSeconds(1f);
                col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
                col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
                GameObject.Find("GlueL").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                col.transform.DOMoveX(8f, 1f).SetDelay(4f);
               
                yield return new WaitForSeconds(4f);
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Borax").transform.DOJump(new Vector2(1.69f, 0f), 1f, 1, 0.5f).SetEase(Ease.Linear);
            }
            if (col.tag == "Tag5")
            {
            Destroy(col.GetComponent<DragNew1>());
            col.GetComponent<BoxCollider>().enabled = false;
                col.transform.DOMove(new Vector2(-1.34f, 0.94f), 0.5f).SetEase(Ease.InOutBack);
                col.transform.DOMoveY(1.55f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
                col.transform.DORotate(new Vector3(0, 0, 69.83f), 0.5f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                yield return new WaitForSeconds(1f);
                col.GetComponent<SpriteRenderer>().sprite = Boraxxxx;
                col.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
                col.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
                GameObject.Find("BoraxL").transform.DOScale(new Vector2(1f, 1f), 3f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                col.transform.DOMoveX(8f, 1f).SetDelay(4f);
             
                yield return new WaitForSeconds(4f);
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Spoon").transform.DOJump(new Vector2(1.69f, 0f), 1f, 1, 0.5f).SetEase(Ease.Linear);
            }

       
    }
    /// <summary>
    /// Snaps Mask to its local origin with a zero-length tween, the same reset Tag1 does before
    /// reusing the bottle.
    /// </summary>
    void done()
    {
        GameObject.Find("Mask").transform.DOLocalMove(new Vector2(0,0), 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

 
}

/*
 * Lets the player drag this collider-bearing object with the mouse, hides the cursor while it is
 * held, and snaps it back to where it was picked up on release. OnMouseDown stores the grab offset
 * and start position. OnMouseDrag moves the object each frame and, for the three spoon objects
 * named in the code, clamps it to a rectangle and runs a stirring effect while it moves. OnMouseUp
 * pauses that effect and restores the start position. The three events let other scripts react to
 * press, each drag frame and release, and A keeps growing across drags as the rotation target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider))]
public class DragNew1 : MonoBehaviour
{
    /// <summary>
    /// Down fires after the press setup, Move after each drag step, and Up on release before the
    /// spoon cleanup; the ?.Invoke calls allow no subscribers.
    /// </summary>
    public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;

    Vector3 screenPoint;
    Vector3 offset;
    private Vector2 pressPosition;
    /// <summary>
    /// Stirring angle in degrees. It grows by one for each drag frame in which a spoon moved and is
    /// never reset, so the rotation target keeps climbing across drags.
    /// </summary>
    private int A = 0;
    private void OnMouseDown()
    {
        // Offset between the object and the pointer's world point, so the object keeps its grab
        // point instead of jumping its centre to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        
        // Start position that OnMouseUp restores, so every drag ends with the object back here.
        pressPosition = gameObject.transform.position;
        Cursor.visible = false;
        ActionDownEvent?.Invoke();
        // Price-tagged objects hide the cash register's tag text while held; OnMouseUp shows it
        // again.
        if (gameObject.transform.tag == "Price")
        {
            FindObjectOfType<CashRegistry>().TagText.GetComponent<Text>().enabled = false;
        }
    }
    
    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Setting the position always marks the transform changed, so the mixing branches below
        // set hasChanged from whether the object has moved this frame.
        Vector3 was = transform.position;
        // Make-up spoon: x is limited to [-2.99, 0.33] and y to [-1.71, 0.9]. For example, a
        // pointer position of (1.5, 0) becomes (0.33, 0).
        if (gameObject.transform.name ==  "SpoonMakeUp")
        {
          curPosition.x = Mathf.Clamp(curPosition.x, -2.99f, 0.33f);
          curPosition.y = Mathf.Clamp(curPosition.y, -1.71f, 0.9f);
            transform.position = curPosition;
            transform.hasChanged = !transform.position.Equals(was);
            if (gameObject.transform.hasChanged)
            {
                gameObject.transform.hasChanged = false;
                // The three surface objects are removed as soon as this spoon starts stirring.
                Destroy(GameObject.Find("LipSurface"));
                Destroy(GameObject.Find("KitSurface"));
                Destroy(GameObject.Find("NailSurface"));
                // The mix sound starts only when it is not already playing, so repeated moving
                // frames don't restart it.
                if (!GameObject.Find("MixingSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("MixingSound").GetComponent<AudioSource>().Play();
                }
                // The animated sprite is chosen by GameManager.Instance.Makeupint; a value of 2
                // targets the object named Ani2.
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<Animator>().enabled = true;
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<_2dxFX_Jelly>().enabled = true;
                A++;
                // Each moved frame starts a new 3-second tween toward A degrees, so after 90 moved
                // frames the target is 90°, and the sprite turns slowly while stirring goes on.
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).transform.DORotate(new Vector3(0, 0, A), 3f);
            }
            else
            {
                // A frame without movement pauses the tween and freezes the animator and jelly
                // effect until the spoon moves again.
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).transform.DOPause();
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<Animator>().enabled = false;
                GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<_2dxFX_Jelly>().enabled = false;
            }
        }
        // SpoonA and Spoon share the box x in [-4.41, -1.77] and y in [-1.33, 1.3], and both
        // reveal the shared Mix sprite.
        if (gameObject.transform.name == "SpoonA")
        {
            curPosition.x = Mathf.Clamp(curPosition.x, -4.41f, -1.77f);
            curPosition.y = Mathf.Clamp(curPosition.y, -1.33f, 1.3f);
            transform.position = curPosition;
            transform.hasChanged = !transform.position.Equals(was);
            if (gameObject.transform.hasChanged)
            {
                gameObject.transform.hasChanged = false;
                if (!GameObject.Find("MixingSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("MixingSound").GetComponent<AudioSource>().Play();
                }
                // DOScale with zero duration shrinks the layer sprites to nothing at once, hiding
                // the unmixed layers.
                GameObject.Find("Layer").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("Layer (1)").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("Mix").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Mix").GetComponent<_2dxFX_Jelly>().enabled = true;
                GameObject.Find("Mix").GetComponent<Animator>().enabled = true;
                A++;
                GameObject.Find("Mix").transform.DORotate(new Vector3(0, 0, A), 3f);
            }
            else
            {
                GameObject.Find("Mix").transform.DOPause();
                GameObject.Find("Mix").GetComponent<Animator>().enabled = false;
                GameObject.Find("Mix").GetComponent<_2dxFX_Jelly>().enabled = false;
            }
        }
        if (gameObject.transform.name == "Spoon")
        {
            curPosition.x = Mathf.Clamp(curPosition.x, -4.41f, -1.77f);
            curPosition.y = Mathf.Clamp(curPosition.y, -1.33f, 1.3f);
            transform.position = curPosition;
            transform.hasChanged = !transform.position.Equals(was);
            if (gameObject.transform.hasChanged)
            {
                gameObject.transform.hasChanged = false;
                // Spoon plays the Mixing audio source rather than MixingSound, and OnMouseUp
                // pauses the same source for this spoon.
                if (!GameObject.Find("Mixing").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("Mixing").GetComponent<AudioSource>().Play();
                }
                // Hides each ingredient sprite so only the mixed result stays visible.
                GameObject.Find("Green").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("Yellow").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("Blue").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("Red").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("water").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("GlueL").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("BoraxL").transform.DOScale(new Vector2(0, 0), 0f);
                GameObject.Find("Mix").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Mix").GetComponent<_2dxFX_Jelly>().enabled = true;
                GameObject.Find("Mix").GetComponent<Animator>().enabled = true;
                A++;
                GameObject.Find("Mix").transform.DORotate(new Vector3(0, 0, A), 3f);
            }
            else
            {
                GameObject.Find("Mix").transform.DOPause();
                GameObject.Find("Mix").GetComponent<Animator>().enabled = false;
                GameObject.Find("Mix").GetComponent<_2dxFX_Jelly>().enabled = false;
            }
        }
        else
        {
            transform.position = curPosition;   
        }
        ActionMoveEvent?.Invoke();
    }
   
    private void OnMouseUp()
    {
        Cursor.visible = true;
        ActionUpEvent?.Invoke();
        if (gameObject.transform.name == "Spoon")
        {
            GameObject.Find("Mix").transform.DOPause();
            GameObject.Find("Mixing").GetComponent<AudioSource>().Pause();
            GameObject.Find("Mix").GetComponent<Animator>().enabled = false;
            GameObject.Find("Mix").GetComponent<_2dxFX_Jelly>().enabled = false;
        }
        if (gameObject.transform.name == "SpoonA")
        {
            GameObject.Find("Mix").transform.DOPause();
            GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
            GameObject.Find("Mix").GetComponent<Animator>().enabled = false;
            GameObject.Find("Mix").GetComponent<_2dxFX_Jelly>().enabled = false;
        }
        if (gameObject.transform.name == "SpoonMakeUp")
        {
            GameObject.Find("Ani" + GameManager.Instance.Makeupint).transform.DOPause();
            GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<Animator>().enabled = false;
            GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<_2dxFX_Jelly>().enabled = false;
            GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
        }
        if (gameObject.transform.tag == "Price")
        {
            FindObjectOfType<CashRegistry>().TagText.GetComponent<Text>().enabled = true;
        }
        // Snapping back happens last, after the events and cleanup, so ActionUpEvent subscribers
        // still see the drop position.
        gameObject.transform.position = pressPosition;
    }
}

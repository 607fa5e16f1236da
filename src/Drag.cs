/*
 * Lets the player drag an object with the mouse while keeping the point where it was grabbed, and
 * raises down, move and up events for other scripts. OnMouseDown records the press position and
 * grab offset. OnMouseDrag moves the object each frame. OnMouseUp snaps it back to the press
 * position. Branches keyed on the object's name, tag or parent name switch scene objects found by
 * name: indicators hide while an object is held and reappear on release, and the cart collider is
 * on only while a shop item is held. The mixer hands and spoon run a rotating, sounding mix effect
 * only while they move, and share the counter A.
 */
using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// Unity adds a BoxCollider when this component is added without one, so the mouse callbacks, which
/// need a collider, can fire; EntranceManager adds Drag at runtime.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

    /// <summary>
    /// Only its z is read, as the depth passed to ScreenToWorldPoint when the cursor is turned into
    /// a world point.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time, added back while dragging
    /// so the object does not jump to the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Grows by one on each drag frame in which a mixing object moved, and is used as the target Z
    /// angle in degrees of the mix rotation; HAND, HAND1 and mixer-spoon share it.
    /// </summary>
    int A;
    /// <summary>
    /// Position at press time, restored on release.
    /// </summary>
    Vector3 pressPosition;
    /// <summary>
    /// Raised at press, on every drag frame and at release; the null checks skip them when nothing
    /// is subscribed.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {

        pressPosition = this.gameObject.transform.position;
        // Example: object at (1, 2) and cursor mapping to (0.5, 1.5) give an offset of (0.5, 0.5),
        // so a later cursor point of (2, 0) places the object at (2.5, 0.5).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
       
        if (ActionDownEvent != null) { ActionDownEvent(); }
        // Brush1's collider stays enabled after release, since OnMouseUp does not turn it off.
        if (this.gameObject.transform.name == "NailBrush")
        {
           
            GameObject.Find("Brush1").GetComponent<BoxCollider>().enabled = true;
        }


        // Shows this object's sprite on every press; the Hathi branch below hides it again for
        // that object.
        GetComponent<SpriteRenderer>().enabled = true;


        if (transform.name == "Token")
        {
            GameObject.Find("TokenIndicator").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (transform.name == "stamp")
        {
            GameObject.Find("Stampindicator").GetComponent<SpriteRenderer>().enabled = false;
        }

        // Shop-tagged items switch the cart's collider on only while held; OnMouseUp turns it off
        // again.
        if (transform.tag == "Shop1" || transform.tag == "Shop2" || transform.tag == "Shop3" || transform.tag == "Shop4")
        {
            GameObject.Find("cart").GetComponent<BoxCollider>().enabled = true;

        }
        // The parent is checked for null first, because top-level objects have no parent name to
        // compare.
        if (transform.parent != null)
        {
            if (transform.parent.name == "ShoppingItems")
            {

                GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = false;

            }
        }
      
            // Pressing Hathi starts the powder particles and sound, and hides its own sprite;
            // OnMouseUp stops the particles.
            if (this.gameObject.transform.name == "Hathi")
            {

                GameObject.Find("Powder").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Powder").GetComponent<AudioSource>().Play();


            GetComponent<SpriteRenderer>().enabled = false;
        }
        if (this.gameObject.transform.name == "BowlWaterMelon") {

            // Slides the oven gate to local x -5.41 over half a second while the bowl is held;
            // OnMouseUp moves it back to -0.45.
            GameObject.Find("OvenGate").transform.DOLocalMoveX(-5.41f, 0.5f).SetEase(Ease.Linear);
        }

    }
    void OnMouseDrag()
        {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // Cursor in world space plus the press offset gives the new object position.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Setting the position always marks the transform changed, so the mixing branches below
        // set hasChanged from whether the object has moved this frame.
        Vector3 was = transform.position;
        transform.position = curPosition;

        if (this.gameObject.transform.name == "Hathi")
        {

            // Each drag frame of Hathi is forwarded to the DragRotation on handleR, and the arrow
            // hint is hidden.
            GameObject.Find("handleR").GetComponent<DragRotation>().OnMouseDrag();

            GameObject.Find("Arrow").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (this.gameObject.transform.name == "HAND1")
        {


            // The hand is kept within x -1.53 to -0.52 and y -3.36 to -1.95. A target x of -2
            // becomes -1.53, so pushing against an edge leaves the position unchanged, which
            // counts as not moving.
            curPosition.x = Mathf.Clamp(curPosition.x, -1.53f, -.52f);
            curPosition.y = Mathf.Clamp(curPosition.y, -3.36f, -1.95f);
            transform.position = curPosition;
            transform.hasChanged = !transform.position.Equals(was);

            // hasChanged tells whether the hand moved this frame. When it is false, the else branch
            // pauses the mix effect and the sound.
            if (gameObject.transform.hasChanged)
            {
                this.gameObject.transform.hasChanged = false;

                // Fades the first entry in Layers to zero alpha with zero duration, so it vanishes
                // at once.
                FindObjectOfType<WateremlonMixcol>().Layers[0].gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0);
                // Play is called only when the sound is not already playing, so it continues
                // rather than restarting every frame.
                if (!GameObject.Find("MixingSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("MixingSound").GetComponent<AudioSource>().Play();
                }
                GameObject.Find("mix-1").GetComponent<SpriteRenderer>().DOFade(1, 1);
                GameObject.Find("mix-1").GetComponent<Animator>().enabled = true;
                GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = true;
                A++;
                // Each moving frame retargets a 3-second tween to angle A; after 30 moving frames
                // the target is 30 degrees.
                GameObject.Find("mix-1").transform.DORotate(new Vector3(0, 0, A), 3, RotateMode.Fast);
            }
            else
            {

                // Pausing the tween, animator, jelly effect and sound freezes the mix while the
                // hand is held still.
                GameObject.Find("mix-1").transform.DOPause();
                GameObject.Find("mix-1").GetComponent<Animator>().enabled = false;

                GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = false;
                GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
            }

        }
        if (this.gameObject.transform.name == "HAND")
        {


            curPosition.x = Mathf.Clamp(curPosition.x, -3.1f, -.57f);
            curPosition.y = Mathf.Clamp(curPosition.y, -3.84f, -0.82f);
            transform.position = curPosition;
            transform.hasChanged = !transform.position.Equals(was);

            if (gameObject.transform.hasChanged)
            {
                this.gameObject.transform.hasChanged = false;
                // HAND hides White and Iron and shows mix-1 outright, whereas HAND1 fades mix-1
                // in.
                GameObject.Find("White").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("Iron").GetComponent<SpriteRenderer>().enabled = false;
                if (!GameObject.Find("MixingSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("MixingSound").GetComponent<AudioSource>().Play();
                }

                GameObject.Find("mix-1").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("mix-1").GetComponent<Animator>().enabled = true;
                GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = true;
                A++;
                GameObject.Find("mix-1").transform.DORotate(new Vector3(0, 0, A), 3, RotateMode.Fast);
            }
            else
            {

                GameObject.Find("mix-1").transform.DOPause();
                GameObject.Find("mix-1").GetComponent<Animator>().enabled = false;
                GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = false;
                GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
            }

        }

        // Same pattern as the hands, but it drives Fani and allows a higher y band of -1.61 to
        // 0.87.
        if (this.gameObject.transform.name == "mixer-spoon")
        {



            curPosition.x = Mathf.Clamp(curPosition.x, -3.1f, -.57f);
            curPosition.y = Mathf.Clamp(curPosition.y, -1.61f, 0.87f);
            transform.position = curPosition;
            transform.hasChanged = !transform.position.Equals(was);

            if (gameObject.transform.hasChanged)
            {
                this.gameObject.transform.hasChanged = false;
                if (!GameObject.Find("MixingSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("MixingSound").GetComponent<AudioSource>().Play();
                }

                GameObject.Find("Fani").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Fani").GetComponent<Animator>().enabled = true;
                GameObject.Find("Fani").GetComponent<_2dxFX_Jelly>().enabled = true;
                A++;
                GameObject.Find("Fani").transform.DORotate(new Vector3(0, 0, A), 3, RotateMode.Fast);
            }
            else
            {

                GameObject.Find("Fani").transform.DOPause();
                GameObject.Find("Fani").GetComponent<Animator>().enabled = false;
                GameObject.Find("Fani").GetComponent<_2dxFX_Jelly>().enabled = false;
                GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
            }

        }
        // Raised after the object has been moved and clamped, so subscribers see its final
        // position for the frame.
        if (ActionMoveEvent != null) { ActionMoveEvent(); }

        }
    
    void OnMouseUp()
    {

        // Every release snaps the object back to where it was pressed; Hathi alone is moved again
        // further down.
        this.gameObject.transform.position = pressPosition;

        Cursor.visible = true;
        if (ActionUpEvent != null) { ActionUpEvent(); }

        // Release pauses the mix effects as a still frame does, because OnMouseDrag is not called
        // once the button is up.
        if (this.gameObject.transform.name == "HAND")
        {


            GameObject.Find("mix-1").transform.DOPause();
            GameObject.Find("mix-1").GetComponent<Animator>().enabled = false;
            GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = false;

            GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();

        }
        if (this.gameObject.transform.name == "HAND1")
        {


            GameObject.Find("mix-1").transform.DOPause();
            GameObject.Find("mix-1").GetComponent<Animator>().enabled = false;
            GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = false;
            GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
        }


        if (this.gameObject.transform.name == "mixer-spoon")
        {


            GameObject.Find("Fani").transform.DOPause();
            GameObject.Find("Fani").GetComponent<Animator>().enabled = false;
            GameObject.Find("Fani").GetComponent<_2dxFX_Jelly>().enabled = false;

            GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();

        }



        if (this.gameObject.transform.name == "Hathi")
        {

            // Hathi is put on handleR's position and rotation, overriding the reset above.
            this.gameObject.transform.position = GameObject.Find("handleR").transform.position;
            this.gameObject.transform.rotation = GameObject.Find("handleR").transform.rotation;
            GameObject.Find("Powder").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("MachineSound").GetComponent<AudioSource>().Stop();

        }
        if (this.gameObject.transform.name == "handle")
        {
            GameObject.Find("Powder").GetComponent<ParticleSystem>().Stop();
        }

        // Indicators hidden at press are shown again.
        if (transform.name == "Token")
        {
            GameObject.Find("TokenIndicator").GetComponent<SpriteRenderer>().enabled = true;
        }

        if (transform.name == "stamp")
        {
            GameObject.Find("Stampindicator").GetComponent<SpriteRenderer>().enabled = true;
        }

        if (transform.tag == "Shop1" || transform.tag == "Shop2" || transform.tag == "Shop3" || transform.tag == "Shop4")
        {
            GameObject.Find("cart").GetComponent<BoxCollider>().enabled = false;
        }

        if (this.gameObject.transform.name == "BowlWaterMelon")
        {
            GameObject.Find("OvenGate").transform.DOLocalMoveX(-0.45f, 0.5f).SetEase(Ease.Linear);
        }
        if (transform.parent != null)
        {
            if (transform.parent.name == "ShoppingItems")
            {

                GameObject.Find("CashRegIndi").GetComponent<SpriteRenderer>().enabled = true;

            }
        }
    }

}

/*
 * Turns touch drags on two hand objects into a stretch of two slime layers and a power gauge. Each
 * frame, Update casts a ray from the main camera for every touch and acts only on objects named
 * HandL1 or HandR2. Touch-down records a baseline length, movement slides the hand along a locked
 * axis and calls inDrag, and lift-off stops the sound. inDrag turns the hand's horizontal distance
 * from p1 into a negative x scale on a layer and a needle angle. Each full stretch adds to the
 * GameManager count, and the fourth ends the activity through StretchScript.BtnCall.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The hands are found by Physics.Raycast, which needs colliders on them; the slime-break step
/// later switches those colliders off to end input.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragBounds1 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public bool BoundonX;
    public bool BoundonY;
    /// <summary>
    /// When all three components are zero, the Moved case neither moves a hand nor stretches a
    /// layer; otherwise BoundOn.x is the fixed x used with BoundonX and BoundOn.y the fixed y used
    /// with BoundonY.
    /// </summary>
    public Vector3 BoundOn;
    public Vector2 ClampValueOnY;
    public bool isOnDownSoundPlay;
    public AudioClip mouseDownItemSound;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    public LayerMask TouchInputMask;

    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;
    public Vector3 initialMousePos;
    public Vector3 endMousePos;
    private Vector3 v3Pos;
    private Vector3 distMain;
    private Vector3 newDist;
    private float ratios;
    /// <summary>
    /// inDrag measures each hand's x offset from p1's position; p2 and p3 only supply the baseline
    /// lengths.
    /// </summary>
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    /// <summary>
    /// Baseline length shared by both hands; it holds whichever hand last set it, so inDrag
    /// recomputes it before dividing.
    /// </summary>
    private float dist;
    /// <summary>
    /// Arming flag kept across frames: set in the -0.6 to -0.8 scale band and consumed at -1.1 or
    /// beyond, so holding the stretch at the far end counts only once.
    /// </summary>
    private bool fullPower;
    public GameObject LayerForStretchs;
    private void Start()
    {
        // Only when a clip is set does the object get an AudioSource; the touch-down and lift-off
        // steps look it up whenever isOnDownSoundPlay is on, so that flag needs the clip as well.
        if (mouseDownItemSound != null)
        {
            gameObject.AddComponent<AudioSource>();
        }
    }

    

    void Update()
    {
        
        // Only touches drive the drag; with none, the frame does nothing.
        if (Input.touchCount > 0)
        {
            
            touchesOld = new GameObject[touchList.Count];
            touchList.CopyTo(touchesOld);
            touchList.Clear();

            foreach (Touch touch in Input.touches)
            {
                // Every active touch is tested, so two fingers can each hold a hand in the same
                // frame; the ray stops at 100 units.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.transform.name == "HandL1" || hit.transform.name == "HandR2")
                    {
                        Debug.Log(" ");
                        switch (touch.phase)
                        {
                            case TouchPhase.Began:

                                // Touch-down sets the baseline length that inDrag divides by: p1
                                // to p2 for the left hand, p1 to p3 for the right. inDrag sets it
                                // again for the hand it moves. If p1 sits on that point, the
                                // division is by zero.
                                offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 11f));
                                if (hit.transform.name == "HandL1")
                                {
                                    BeldatoCodeblock();
                                }
                                if (hit.transform.name == "HandR2")
                                {
                                    BeldatoCodeblock2();
                                }

                                if (isOnDownSoundPlay)
                                {
                                    gameObject.GetComponent<AudioSource>().PlayOneShot(mouseDownItemSound);
                                }

                                break;
                            case TouchPhase.Moved:
                                // Depth 11 puts the touch on a plane 11 units in front of the
                                // camera; only the axis that is not locked below comes from this
                                // point.
                                Vector3 curScreenPoint = new Vector3(touch.position.x, touch.position.y, 11f);
                                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
                                if (hit.transform.name == "HandL1" && !BoundOn.Equals(Vector3.zero))
                                {
                                    
                                    // The hand moves only while its current y is below 0, yet the
                                    // layer is stretched either way, and x stays at BoundOn.x. If
                                    // both BoundonX and BoundonY are set, both blocks run in turn.
                                    if (BoundonX)
                                    {
                                        curPosition.x = BoundOn.x;
                                        if (hit.transform.position.y < 0)
                                        {
                                            hit.transform.position = curPosition;
                                        }
                                        Debug.Log("move");
                                        inDrag(GameObject.Find("MBMix3"), hit.transform.gameObject);

                                    }

                                    if (BoundonY)
                                    {
                                        curPosition.y = BoundOn.y;
                                       
                                        // The hand follows the touch only while strictly left of
                                        // -0.4. The clamp to -5..-0.4 can leave it at exactly
                                        // -0.4, and the next move then snaps it to -0.45, back
                                        // inside the range, without stretching. Example: a touch
                                        // at x = 0.2 puts the hand at -0.4, and the following move
                                        // sets it to -0.45.
                                        if (hit.transform.position.x < -0.4f)
                                        {
                                            // Assigning a Vector2 sets the hand's z to 0.
                                            hit.transform.position = new Vector2(Mathf.Clamp(curPosition.x, -5, -0.4f), curPosition.y);
                                            
                                            inDrag(GameObject.Find("MBMix3"), hit.transform.gameObject);
                                        }
                                        else
                                        {
                                            Debug.Log("I dont move");
                                            hit.transform.position = new Vector2(-0.45f, BoundOn.y);
                                        }
                                       
                                    }

                                }
                                // Mirror of the left hand: x must exceed 0.4, is clamped to 0.4..5
                                // and snaps back to 0.45, and the right hand stretches MBMix1
                                // instead of MBMix3.
                                if (hit.transform.name == "HandR2" && !BoundOn.Equals(Vector3.zero))
                                {
                                    if (BoundonX)
                                    {
                                        curPosition.x = BoundOn.x;
                                        if (hit.transform.position.y < 0)
                                        {
                                            hit.transform.position = curPosition;
                                        }
                                        Debug.Log("move");
                                        inDrag(GameObject.Find("MBMix1"), hit.transform.gameObject);
                                    }
                                    if (BoundonY)
                                    {
                                        curPosition.y = BoundOn.y;
                                        if (GameObject.Find("HandR2").transform.position.x > 0.4f)
                                        {
                                            hit.transform.position = new Vector2(Mathf.Clamp(curPosition.x, 0.4f, 5), curPosition.y);
                                            inDrag(GameObject.Find("MBMix1"), hit.transform.gameObject);
                                        }
                                        else
                                        {
                                            Debug.Log("i dont move in right");
                                            GameObject.Find("HandR2").transform.position = new Vector2(0.45f, BoundOn.y);
                                        }
                                    }
                                }
                                break;
                            // Lift-off only stops the sound; the layer keeps its last scale and
                            // fullPower keeps its state.
                            case TouchPhase.Ended:
                                if (isOnDownSoundPlay)
                                {
                                    gameObject.GetComponent<AudioSource>().Stop();
                                }
                                break;
                            default:
                                break;
                        }
                    }

                }

                foreach (GameObject g in touchesOld)
                {
                    if (!touchList.Contains(g))
                    {
                        Debug.Log("touch exit");
                    }
                }
            }

        }

    }
    private void BeldatoCodeblock()
    {
        dist = Vector3.Distance(p2.transform.position, p1.transform.position);
    }


    private void BeldatoCodeblock2()
    {
        dist = Vector3.Distance(p3.transform.position, p1.transform.position);
    }

    /// <summary>
    /// Converts the hand's horizontal offset from p1 into the layer's x scale, so the scale grows
    /// more negative as either hand moves outward. It then sets the needle and power gauge from
    /// that scale.
    /// </summary>
    void inDrag(GameObject LayerForStretch, GameObject hand)
    {
        Vector3 dir = hand.transform.position - p1.transform.position;
        if (hand.name == "HandL1")
        {
            BeldatoCodeblock();
            // Example: dist = 2 and the left hand 1 unit left of p1 gives dir.x = -1 and a scale
            // of -0.1 + (-0.5) = -0.6. The y scale is 1, and the Vector2 sets the z scale to 0.
            LayerForStretch.transform.localScale = new Vector2(-0.1f + (dir.x / dist), 1f);
        }
        if (hand.name == "HandR2")
        {
            BeldatoCodeblock2();
            // The sign is flipped so the right hand moving right also makes the scale negative:
            // dist = 2 and the hand 1 unit right of p1 gives -0.1 - 0.5 = -0.6.
            LayerForStretch.transform.localScale = new Vector2(-0.1f + (-1f * (dir.x / dist)), 1f);
        }
        // The bands are tested in order, so a shared edge such as -0.4 goes to the earlier branch.
        // A scale between -0.2 and -0.3 matches none and starts no new needle tween. Each call
        // inside a band starts a fresh one-second rotation toward that band's angle.
        if(LayerForStretch.transform.localScale.x >= -0.2f)
        {
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 90f), 1).SetEase(Ease.Linear);
        }
        else if (LayerForStretch.transform.localScale.x <= -0.3f && LayerForStretch.transform.localScale.x >= -0.4f)
        {
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 65f), 1).SetEase(Ease.Linear);
        }
        else if (LayerForStretch.transform.localScale.x <= -0.4f && LayerForStretch.transform.localScale.x >= -0.6f)
        {
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 35f), 1).SetEase(Ease.Linear);
        }
        else if (LayerForStretch.transform.localScale.x <= -0.6f && LayerForStretch.transform.localScale.x >= -0.8f)
        {
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, -15f), 1).SetEase(Ease.Linear);
            // Arms the count; the scale must pass through this band before reaching -1.1 to score.
            fullPower = true;
        }
        else if (LayerForStretch.transform.localScale.x <= -0.8f && LayerForStretch.transform.localScale.x >= -1.1f)
        {
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, -50f), 1).SetEase(Ease.Linear);
        }
        else if (LayerForStretch.transform.localScale.x <= -1.1f)
        {
            GameObject.Find("Needle").transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, -90f), 1).SetEase(Ease.Linear);
            if (fullPower)
            {
                fullPower = false;
                // StretchScript.Start resets the count to zero. The bar fills to count/4, so the
                // second stretch fills it to 0.5 over half a second.
                GameManager.Instance.countMaxPower++;
                GameObject.Find("InnerBar").GetComponent<Image>().DOFillAmount(GameManager.Instance.countMaxPower / 4f, 0.5f);
                GameObject.Find("StarParticle").GetComponent<ParticleSystem>().Play();
                iTween.MoveTo(GameObject.Find("StarParticle"), iTween.Hash("movetopath", true, "path", iTweenPath.GetPath("ParticlePath"), "time", 2));
                // True on the fourth counted stretch, when the bar reaches 1.
                if(GameManager.Instance.countMaxPower > 3)
                {
                    Debug.Log("Slime break");
                    // Shows every child sprite of MBMix5 and brings in the next button. It then
                    // disables HandL1's drag script and both hands' colliders so the ray finds
                    // neither hand, and parks the hands at fixed local positions.
                    for (int i = 0; i < GameObject.Find("MBMix5").transform.childCount; i++)
                    {
                        GameObject.Find("MBMix5").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    }
                    FindObjectOfType<StretchScript>().BtnCall();
                    GameObject.Find("HandL1").GetComponent<DragBounds1>().enabled = false;
                    GameObject.Find("HandL1").GetComponent<BoxCollider>().enabled = false;
                    GameObject.Find("HandR2").GetComponent<BoxCollider>().enabled = false;
                    GameObject.Find("HandL1").transform.localPosition = new Vector3(-2.15f, -1f);
                    GameObject.Find("HandR2").transform.localPosition = new Vector3(2.15f, -1);
                }
            }
        }

    }
    private void VisibleLayer()
    {
        GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("MBMix3").GetComponent<SpriteRenderer>().enabled = true;
    }
    private void NotVisibleLayer()
    {
        GameObject.Find("MBMix1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("MBMix3").GetComponent<SpriteRenderer>().enabled = false;
    }

}

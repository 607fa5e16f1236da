/*
 * Lets the player drag this object with the mouse and turns the drag into a cleaning task.
 * OnMouseDown records the grab offset and start position and shows hand sprites. OnMouseDrag moves
 * the object and, when it is named Cleaner or towel, fades each target sprite it is held over.
 * Each faded target sets one of the flags A, B or C, and when the object's set is complete the
 * component removes itself and tweens objects away; for the towel, the next button, sounds and
 * particles also appear. OnMouseUp snaps the object back and hides the hands, and the three events
 * are raised at the end of their handlers.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, and this
/// attribute adds a BoxCollider when the component is attached.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragNew : MonoBehaviour
{
    Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at grab time. It is re-added on every drag
    /// frame so the object keeps its grab point instead of jumping to put its pivot under the
    /// cursor.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Where the object stood when grabbed. OnMouseUp puts it back here, so a drag never leaves the
    /// object moved.
    /// </summary>
    Vector3 pressPosition;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    /// <summary>
    /// Completion flags. On the Cleaner they mark dust, web1 and web2 as done; on the towel, A and
    /// B mark wdust1 and wdust2. They are instance fields, so the towel's flags are separate from
    /// the Cleaner's.
    /// </summary>
    bool A;
    bool B;
    bool C;
    private void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        // Hand sprites are shown by enabling their renderer. GameObject.Find only returns active
        // objects, so each named object must exist and be active, or GetComponent is called on
        // null and throws.
        if (gameObject.transform.tag == "Dust")
        {
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (gameObject.transform.name == "Cleaner")
        {
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = true;

        }
        if (gameObject.transform.name == "towel")
        {
            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand5").GetComponent<SpriteRenderer>().enabled = true;
        }



        pressPosition = gameObject.transform.position;
      
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

    }

    /// <summary>
    /// Runs every frame while the button stays held after a press on this collider. Each target
    /// block below tests the new position against that target's renderer bounds on x and y only.
    /// The comparisons are strict, so a point exactly on an edge does not count.
    /// </summary>
    private void OnMouseDrag()
    {

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        

    // Dust block: while the Cleaner is inside dust's bounds, TS is started if it is not playing
    // and dust's alpha drops 0.005 per drag frame. From an alpha of 1 that takes about 200 frames
    // inside the area. Setting the colour also forces RGB to white.
    if (gameObject.transform.name=="Cleaner")
    {
        if (curPosition.x > GameObject.Find("dust").GetComponent<Renderer>().bounds.min.x)
        {
            if (curPosition.x < GameObject.Find("dust").GetComponent<Renderer>().bounds.max.x)
            {
                if (curPosition.y > GameObject.Find("dust").GetComponent<Renderer>().bounds.min.y)
                {
                    if (curPosition.y < GameObject.Find("dust").GetComponent<Renderer>().bounds.max.y)
                    {
                        if (!GameObject.Find("TS").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("TS").GetComponent<AudioSource>().Play();
                        }
                                // Once alpha is no longer above 0, the else branch runs on every
                                // later frame spent over the dust and repeats its flag and tween
                                // steps each time.
                                if (GameObject.Find("dust").GetComponent<SpriteRenderer>().color.a > 0)
                                {
                                    GameObject.Find("dust").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("dust").GetComponent<SpriteRenderer>().color.a - 0.005f);
                                   
                                  

                                }
                                else
                                {
                                    A = true;
                              
                                    // A zero duration applies the scale at once, hiding hand1 by
                                    // shrinking it rather than disabling its renderer.
                                    GameObject.Find("hand1").transform.DOScale(new Vector2(0,0),0);
                                    GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                    // All three Cleaner target blocks repeat this check, so
                                    // whichever target finishes last triggers the exit.
                                    if (A==true && B==true && C==true)
                                    {
                                        // Removing the component stops further drags. It also
                                        // stops the OnMouseUp snap back to pressPosition, which would fight
                                        // the slide-out tween. Destroy only lands at the end of
                                        // this frame.
                                        Destroy(GameObject.Find("Cleaner").GetComponent<DragNew>());
                                       
                                        // Slides the Cleaner to x = 8 over one second while the
                                        // towel moves to x = 3.76 over the same second.
                                        gameObject.transform.DOMoveX(8f, 1f);
                                        GameObject.Find("towel").transform.DOMoveX(3.76f, 1f);
                                        // Only A and B are cleared here; C keeps its value.
                                        A = false;
                                        B = false;
                                        GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                    }
                                }
                        
                        

                    }


                }
            }
                
        }

        
    }






        // web1 block: subtracting 1 takes alpha from 1 to 0 on the first frame inside the bounds,
        // so the else branch runs on the next frame spent there.
        if (gameObject.transform.name == "Cleaner")
        {
            if (curPosition.x > GameObject.Find("web1").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("web1").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("web1").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("web1").GetComponent<Renderer>().bounds.max.y)
                        {
                            if (!GameObject.Find("TS").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("TS").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("web1").GetComponent<SpriteRenderer>().color.a > 0)
                            {
                                GameObject.Find("web1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("web1").GetComponent<SpriteRenderer>().color.a - 1f);
                                
                            }
                            else
                            {
                                
                                // A zero duration sets the Cleaner's rotation immediately to (0,
                                // 180, -50).
                                GameObject.Find("Cleaner").transform.DORotate(new Vector3(0, 180, -50), 0, RotateMode.Fast);
                                B = true;
                              
                                GameObject.Find("hand2").transform.DOScale(new Vector2(0, 0), 0);
                                GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                if (A == true && B == true && C == true)
                                {
                                    Destroy(GameObject.Find("Cleaner").GetComponent<DragNew>());

                                    gameObject.transform.DOMoveX(8f, 1f);
                                    GameObject.Find("towel").transform.DOMoveX(3.76f, 1f);
                                   
                                    A = false;
                                    B = false;
                                    GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                }
                            }



                        }


                    }
                }

            }


        }


        // web2 works like web1: one frame inside clears it, and the next frame inside sets C.
        if (gameObject.transform.name == "Cleaner")
        {
            if (curPosition.x > GameObject.Find("web2").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("web2").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("web2").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("web2").GetComponent<Renderer>().bounds.max.y)
                        {
                            if (!GameObject.Find("TS").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("TS").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("web2").GetComponent<SpriteRenderer>().color.a > 0)
                            {
                                GameObject.Find("web2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("web2").GetComponent<SpriteRenderer>().color.a - 1f);
                               

                            }
                            else
                            {
                              

                              
                                GameObject.Find("hand3").transform.DOScale(new Vector2(0, 0), 0);
                                GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                
                                // C is set after the hand and sound steps but before the check, so
                                // it counts on this same frame.
                                C = true;
                                if (A == true && B == true && C == true)
                                {
                                    Destroy(GameObject.Find("Cleaner").GetComponent<DragNew>());

                                    gameObject.transform.DOMoveX(8f, 1f);
                                    GameObject.Find("towel").transform.DOMoveX(3.76f, 1f);
                                    
                                    A = false;
                                    B = false;
                                    GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                }
                            }



                        }


                    }
                }

            }


        }




        // The towel blocks use A for wdust1 and B for wdust2, with the same 0.005 step as the dust
        // block. Completion here needs only these two flags.
        if (gameObject.transform.name == "towel")
        {
            if (curPosition.x > GameObject.Find("wdust1").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("wdust1").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("wdust1").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("wdust1").GetComponent<Renderer>().bounds.max.y)
                        {
                            if (!GameObject.Find("TS").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("TS").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("wdust1").GetComponent<SpriteRenderer>().color.a > 0)
                            {
                                GameObject.Find("wdust1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("wdust1").GetComponent<SpriteRenderer>().color.a - 0.005f);


                            }
                            else
                            {
                              
                                GameObject.Find("hand4").transform.DOScale(new Vector2(0, 0), 0);
                                GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                A = true;
                                
                                if (A == true && B == true )
                                {
                                    // The component is removed from this object directly rather
                                    // than looked up by name. That ends further drags and the
                                    // OnMouseUp snap back.
                                    Destroy(gameObject.GetComponent<DragNew>());

                                    gameObject.transform.DOMoveX(8f, 1f);

                                    // Shows the next button and enables its collider so it can be
                                    // clicked. It then plays the Outstanding sound, the PS
                                    // particle system and the P sound.
                                    GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("next").GetComponent<BoxCollider>().enabled = true;
                                    GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                    GameObject.Find("Outstanding").GetComponent<AudioSource>().Play();
                                    GameObject.Find("PS").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("P").GetComponent<AudioSource>().Play();
                                    A = false;
                                    B = false;
                                }
                            }



                        }


                    }
                }

            }


        }

        // wdust2 mirrors the wdust1 block but sets B, so either wipe can finish last.
        if (gameObject.transform.name == "towel")
        {
            if (curPosition.x > GameObject.Find("wdust2").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("wdust2").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("wdust2").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("wdust2").GetComponent<Renderer>().bounds.max.y)
                        {
                            if (!GameObject.Find("TS").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("TS").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("wdust2").GetComponent<SpriteRenderer>().color.a > 0)
                            {
                                GameObject.Find("wdust2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("wdust2").GetComponent<SpriteRenderer>().color.a - 0.005f);


                            }
                            else
                            {
                               

                                GameObject.Find("hand5").transform.DOScale(new Vector2(0, 0), 0);
                                GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                B = true;
                                if (A == true && B == true )
                                {
                                    Destroy(gameObject.GetComponent<DragNew>());

                                    gameObject.transform.DOMoveX(8f, 1f);

                                    GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("next").GetComponent<BoxCollider>().enabled = true;
                                    GameObject.Find("TS").GetComponent<AudioSource>().Pause();
                                    GameObject.Find("Outstanding").GetComponent<AudioSource>().Play();
                                    GameObject.Find("PS").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("P").GetComponent<AudioSource>().Play();
                                    A = false;
                                    B = false;
                                }
                            }



                        }


                    }
                }

            }


        }





        // Subscribers run after all target blocks, even on the frame the component was destroyed,
        // since Destroy only takes effect at the end of the frame.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }


    /// <summary>
    /// Unity calls this when the button is released after a press on this collider, even if the
    /// cursor has left it.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;
        // The object returns to its grab position on every release. Progress is kept only in
        // target alpha and the flags.
        gameObject.transform.position = pressPosition;
        if (gameObject.transform.tag == "Dust")
        {
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (gameObject.transform.name == "Cleaner")
        {
            // Pauses TS so it stops when the drag ends while a target was being wiped.
            GameObject.Find("TS").GetComponent<AudioSource>().Pause();
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;

        }

        if (gameObject.transform.name == "towel")
        {
            GameObject.Find("TS").GetComponent<AudioSource>().Pause();
            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("hand5").GetComponent<SpriteRenderer>().enabled = false;
        }
     
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        
    }

   
}

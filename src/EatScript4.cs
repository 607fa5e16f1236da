/*
 * Turns touches on the object named "Color" into pokes. Each new touch that a raycast finds on it
 * spawns a fading PokingObject mark at the touch point, bounces "Color" and plays the "pok1" sound
 * when present. Start schedules a coroutine that sets top1 one frame later. Each touch frame also
 * rotates touchList into touchesOld and logs entries that dropped out.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(BoxCollider))]
public class EatScript4 : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    public LayerMask TouchInputMask;
    private GameObject[] touchesOld;
    List<GameObject> touchList = new List<GameObject>();
    private Vector3 screenPoint;
    private Vector3 pokePosition;
    public Sprite[] PokeSprites;
    public Sprite[] SlimeSprite;
    public GameObject PokingObject;
    private bool top1;
    private int topint;
    void Start()
    {
        StartCoroutine(ToppinSelect());

    }
    void Done()
    {
        GameObject.Find("Color").transform.DOScale(new Vector3(1, 1, 1), 0).SetEase(Ease.Linear);
    }
    IEnumerator ToppinSelect()
    {
        yield return null;
        top1 = true;

    }
    private void Update()
    {
        if (Input.touchCount > 0)
        {
            // Last frame's list is copied aside and cleared before the touches are walked, so the
            // exit check below compares old entries against this frame's.
            touchesOld = new GameObject[touchList.Count];
            touchList.CopyTo(touchesOld);
            touchList.Clear();

            foreach (Touch touch in Input.touches)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                Vector3 v3;
                v3 = Camera.main.ScreenToWorldPoint(touch.position);
                v3.z = -1.0f;
                Debug.Log(v3);
                if (Physics.Raycast(ray, out hit, 100) && hit.collider.gameObject.name == "Color")
                {
                    switch (touch.phase)
                    {

                        case TouchPhase.Began:


                            // Depth 11 is distance from the camera, placing the mark 11 units in
                            // front of it at the touch point.
                            pokePosition = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 11f));
                            Debug.Log(pokePosition);
                            Debug.Log("Started Eating");


                            GameObject pokeMark = Instantiate(PokingObject, pokePosition, Quaternion.identity);

                            // When the punch ends, Done sets Color's scale to exactly 1 through a
                            // zero-length tween.
                            GameObject.Find("Color").transform.DOPunchScale(new Vector2(-0.05f, -0.05f), 0.5f, 10, 0.3f).SetEase(Ease.InOutElastic).OnComplete(Done);



                            // The fade starts at 2 s and ends at 4 s, the same moment Destroy
                            // removes the mark.
                            pokeMark.transform.GetComponent<SpriteRenderer>().DOFade(0, 2f).SetDelay(2f);


                            Destroy(pokeMark, 4f);

                            // Assigning the parent this way keeps the mark's world position.
                            pokeMark.transform.parent = GameObject.Find("ToppingParent").transform;


                            if (GameObject.Find("pok1"))
                            {
                                GameObject.Find("pok1").GetComponent<AudioSource>().Play();
                            }


                            break;

                        case TouchPhase.Ended:
                            Debug.Log("Ended");

                            break;

                    }



                }
                // Runs once per touch, inside the touch loop.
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
}

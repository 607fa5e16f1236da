/*
 * Turns a press on a UI list entry into a dragged copy of a prefab. OnPointerDown arms a swipe.
 * While the mouse is held, Update calls SwipeDedection until a long enough swipe in an enabled
 * direction instantiates preFabInst into move, and Drags then makes move follow the pointer in
 * world space with the ScrollRect disabled. A copy dragged over the scene object named by its tag
 * is consumed with a punch and a sound. On release, EggsUp_Func removes a copy that lies inside
 * its tag's zone, or DropItem makes it fall. The flags inst, objGen and objDrag limit each press
 * to a single spawn.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class Drag_Item : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Pointer position in screen pixels at press. currentSwipe holds the raw pixel vector from
    /// here to the current pointer until a matching branch normalises it.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public ScrollRect srct;
    public event System.Action ActionDownEvent;
    /// <summary>
    /// preFabInst is the template copied on a swipe; move is the live copy being dragged and is
    /// null when nothing is dragged.
    /// </summary>
    public GameObject preFabInst,move;
    /// <summary>
    /// objGen means a press is armed and no copy exists yet, and inst becomes true once a copy is
    /// made (it is also true before the first press), which blocks further spawns. objDrag is set
    /// only by the left swipe and also blocks detection until the next OnPointerDown.
    /// </summary>
    bool objDrag;
    private bool inst;
    /// <summary>
    /// Directions in which a swipe may spawn a copy; several can be enabled at once.
    /// </summary>
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    bool objGen;
    Vector3 offset;
    Vector3 screenPoint;
    void Start()
    {
        inst = true;
        move = null;
    }
    void Update()
    {
        // Both run every frame the button is held, anywhere on screen. SwipeDedection acts only
        // after OnPointerDown has armed it, and Drags only once move exists.
        if (Input.GetMouseButton(0))
        {
            SwipeDedection();
            Drags();
        }
        if (Input.GetMouseButtonUp(0))
        {
            // EggsUp_Func runs before move is cleared because it needs the dragged copy; clearing
            // objGen afterwards disarms the swipe until the next press.
            EggsUp_Func();
            srct.enabled = true;
            move = null;
            objGen = false;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        objGen = true;
        objDrag = false;
        inst = false;
        elnerex_namespace.elnerex.click();
        // Records the prefab's tag in GameManager so Drags can find the target object whose name
        // is that tag.
        GameManager.Instance.Name = preFabInst.tag;
        OnDrag(eventData);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        srct.enabled = true;
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (currentSwipe.y < 0 && currentSwipe.x > -0.5 && currentSwipe.x < 0.5f)
        {
        }
    }
    public void SwipeDedection()
    {
        if (objGen == true && objDrag == false)
        {
            // The swipe is measured from the press point to the current pointer each frame, so it
            // builds up until a threshold is crossed.
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            if (inst == false)
            {
                // The threshold divides as integers first. With Screen.height 1080, 1080 / 4 = 270
                // and 270 * -0.5 = -135, so the pointer must be more than 135 pixels below the
                // press. After normalising, |x| < 0.5 keeps the swipe within 30° of straight down.
                if (down == true && currentSwipe.y < Screen.height / 4 * -0.5f)
                {
                    currentSwipe.Normalize();
                    if (currentSwipe.y < 0 && currentSwipe.x > -0.5 && currentSwipe.x < 0.5f)
                    {
                        Debug.Log("down swipe");
                        if (inst == false)
                        {
                            inst = true;
                            objGen = false;
                            // The copy starts at the raw screen position; Drags, called right
                            // after in the same Update, moves it into world coordinates.
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }

                if (up == true && currentSwipe.y > Screen.height / 4 * 0.5f)
                {
                    currentSwipe.Normalize();
                    if (currentSwipe.y > 0 && currentSwipe.x > -0.5 && currentSwipe.x < 0.5f)
                    {
                        Debug.Log("up swipe");
                        if (inst == false)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }
                // Horizontal swipes use Screen.width instead. For example, a width of 1920 gives
                // 1920 / 4 * -0.5 = -240 pixels.
                if (left == true && currentSwipe.x < Screen.width / 4 * -0.5f)
                {
                    currentSwipe.Normalize();
                    if (currentSwipe.x < 0 && currentSwipe.y > -0.5  && currentSwipe.y < 0.5f)
                    {
                        Debug.Log("left swipe");
                        if (inst == false)
                        {
                            inst = true;
                            objGen = false;
                            objDrag = true;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                        }
                    }
                }
                if (right == true && currentSwipe.x > Screen.width / 4 * 0.5f)
                {
                    currentSwipe.Normalize();
                    // When x > 0, the normalised y always lies strictly within (-1, 1), so this
                    // branch accepts any rightward swipe past the threshold. Its copy keeps full
                    // scale rather than 0.6.
                    if (currentSwipe.x > 0 && currentSwipe.y > -1f && currentSwipe.y < 1f && inst == false)
                    {
                        inst = true;
                        objGen = false;
                        move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                        move.transform.localScale = new Vector3(1, 1, 1);
                    }
                }
            }
        }
    }
    void Drags()
    {
        if (move != null)
        {
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // z is forced to 0 so the copy sits in the 2D plane.
            Vector3 newPos = new Vector3(worldPos.x, worldPos.y, 0f);
            move.transform.position = newPos;
            // Disabled on every frame a copy is dragged so the list cannot scroll; Update
            // re-enables it on release.
            srct.enabled = false;
            // Clamps to x in [-3, 5] and y in [-3, 1.822]; a pointer at (6, 2) places the copy at
            // (5, 1.822).
            if (move.transform.position.x > 5f)
                move.transform.position = new Vector2(5f, move.transform.position.y);
            if (move.transform.position.x < -3f)
                move.transform.position = new Vector2(-3f, move.transform.position.y);
            if (move.transform.position.y > 1.822f)
                move.transform.position = new Vector2(move.transform.position.x, 1.822f);
            if (move.transform.position.y  < -3f)
                move.transform.position = new Vector2(move.transform.position.x,-3f);
            
            move.transform.parent = GameObject.Find("Parent").transform;
            // The hit test uses newPos, the unclamped pointer point, against the target's renderer
            // bounds with strict comparisons, so a point exactly on an edge misses.
            if (move.tag == GameManager.Instance.Name)
            {
                if (newPos.x > GameObject.Find(GameManager.Instance.Name).GetComponent<Renderer>().bounds.min.x)
                {
                    if (newPos.x < GameObject.Find(GameManager.Instance.Name).GetComponent<Renderer>().bounds.max.x)
                    {
                        if (newPos.y > GameObject.Find(GameManager.Instance.Name).GetComponent<Renderer>().bounds.min.y)
                        {
                            if (newPos.y < GameObject.Find(GameManager.Instance.Name).GetComponent<Renderer>().bounds.max.y)
                            {
                                // The copy is consumed: it is destroyed, the target's sprite is
                                // shown and punched by 0.2, and one of the first eight Sounds
                                // children plays, since Random.Range with int arguments excludes
                                // 8.
                                Destroy(move.gameObject);
                                GameObject.Find(GameManager.Instance.Name).GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find(GameManager.Instance.Name).transform.DOPunchScale(new Vector2(0.2f,0.2f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
                                GameObject.Find("Sounds").transform.GetChild(Random.Range(0, 8)).gameObject.GetComponent<AudioSource>().Play();
                              elnerex_namespace.elnerex.hit(GameObject.Find( GameManager.Instance.Name));
                            }
                        }
                    }
                }
            }
        }
    }
    public  void EggsUp_Func()
    {
        // Needs a copy spawned during this press; copies whose tag is neither Items nor Items2 are
        // left where they are.
        if (inst == true && move != null)
        {
            if (move.transform.tag == "Items")
            {
                // Items are accepted inside x (-2.62, 2.51) and y (-2.66, -0.09). A release at (0,
                // -1) is accepted, while one at (0, 0.5) goes to DropItem.
                if (move.transform.position.x > -2.62f)
                {
                    if (move.transform.position.x < 2.51f)
                    {
                        if (move.transform.position.y > -2.66f)
                        {
                            if (move.transform.position.y < -0.09f)
                            {
                                inst = false;

                                string itemName = move.transform.name;
                                string firstTwo = itemName.Substring(0, 2);

                                if (move != null)
                                {
                                    // Accepted copies are moved to (0.03, 3.46), reset to scale 1
                                    // and destroyed; the return skips DropItem.
                                    move.transform.position = new Vector2(0.03f, 3.46f);
                                    move.transform.localScale = new Vector2(1, 1);
                                    Destroy(move);
                                }
                                move = null;
                                return;
                            }
                        }
                    }
                }
                DropItem();
            
            }
            else if (move.transform.tag == "Items2")
            {
                // Items2 use the higher band y (-0.59, 1.09) with the same x range.
                if (move.transform.position.x > -2.62f)
                {
                    if (move.transform.position.x < 2.51f)
                    {
                        if (move.transform.position.y > -0.59f)
                        {
                            if (move.transform.position.y < 1.09f)
                            {
                                inst = false;

                                string itemName = move.transform.name;
                                string firstTwo = itemName.Substring(0, 2);
                                if (move != null)
                                {
                                    move.transform.position = new Vector2(0.03f, 3.46f);
                                    move.transform.localScale = new Vector2(1, 1);
                                    Destroy(move);
                                }
                                move = null;
                                return;
                            }
                        }
                    }
                }
                DropItem();
                
            }
        }
    }
    /// <summary>
    /// Falling effect for a copy released outside its zone. The copy gets a Rigidbody with gravity,
    /// a push of 10 along this component's negative forward axis, a shrink to 0.5 and a half-second
    /// 360° spin, and is removed after 1.5 seconds. move must not be null.
    /// </summary>
    void  DropItem()
    {
                                move.AddComponent<Rigidbody>();
                                 move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10f);
                                 move.GetComponent<Rigidbody>().useGravity = true;
                                  move.transform.localScale = new Vector2(0.5f,0.5f);
                                  iTween.RotateBy(move, iTween.Hash("z", 360, "time", 0.5f,"easetype", iTween.EaseType.linear));
                                   GameObject.Find("Falling_S").GetComponent<AudioSource>().Play();
                                Destroy(move, 1.5f);
    }
}

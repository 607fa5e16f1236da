/*
 * Mouse-drags a handle inside a fixed rectangle while "SlimeLong" stretches from p1 to follow it,
 * and snaps a break once the handle rises past 1.2. Press sets GameManager's Magnetrotate and
 * MagnetRect, records the start position and the p1–p2 distance, and lifts the sorting order. Each
 * drag frame clamps, places and rescales. Release restores position and order, shrinks SlimeLong
 * over 0.2 s, re-enables the table collider and clears both flags.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// Same handle as DragBounds3, except inDrag does not depend on MagnetRect, and release leaves
/// Slimesss alone.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragBounds4 : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    private Vector3 screenPoint;
    private Vector3 offset;
    public bool BoundonX;
    public bool BoundonY;
    public Vector3 BoundOn;
    public Vector3 PSTS;
    float A;
    private bool start;
    private bool end;
    public Vector3 initialMousePos;
    public Vector3 endMousePos;
    private Vector3 v3Pos;
    private Vector3 distMain;
    private Vector3 newDist;
    private float ratios;
    public GameObject p1;
    public GameObject p2;
    private float dist;
    void OnMouseDown()
    {
        GameManager.Instance.Magnetrotate = true;
        GameManager.Instance.MagnetRect = true;
        // Start position; OnMouseUp moves the handle back here wherever it was dragged.
        PSTS = gameObject.transform.position;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        MobinCodeblock();
        GetComponent<SpriteRenderer>().sortingOrder = 10;
    }
    void OnMouseDrag()
    {
        Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 v3Pos = Camera.main.ScreenToWorldPoint(v3) + offset;
        // The pointer is clamped to x -1.583333..1.35 and y -1.09..1.47, so the 1.2 break height
        // stays reachable.
        v3Pos.y = Mathf.Clamp(v3Pos.y, -1.09f, 1.47f);
        v3Pos.x = Mathf.Clamp(v3Pos.x, -1.583333f, 1.35f);

        // Clearing MagnetRect makes the break run once per grab.
        if (GameManager.Instance.MagnetRect && gameObject.transform.position.y > 1.2f)
        {
            GameManager.Instance.MagnetRect = false;

            // Shrinks SlimeLong's y to 0 over 0.5 s, plays "Boing" and pauses "stretch". The table
            // slime's collider is enabled at once and its punch starts after 0.4 s.
            GameObject.Find("SlimeLong").transform.DOScale(new Vector2(1, 0), 0.5f).SetEase(Ease.InOutElastic);
            GameObject.Find("slime-on-table").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("slime-on-table").transform.DOPunchScale(new Vector2(-0.05f, -0.05f), 0.5f, 10, 0.3f).SetEase(Ease.InOutElastic).SetDelay(0.4f);
            GameObject.Find("Boing").GetComponent<AudioSource>().Play();
            GameObject.Find("stretch").GetComponent<AudioSource>().Pause();
        }
        

        // Both pins need a non-zero BoundOn; when both flags are set, the y branch overwrites the
        // position the x branch just placed and pins only y.
        if (!BoundOn.Equals(Vector3.zero))
        {
                        if (BoundonX)
            {

                transform.position = v3Pos;
                inDrag();
            }
            if (BoundonY)
            {
                v3Pos.y = BoundOn.y;
                transform.position = v3Pos;


            }
        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }
    void OnMouseUp()
    {

        GetComponent<SpriteRenderer>().sortingOrder = 6;
        GameManager.Instance.Magnetrotate = false;
        // Restored before ActionUpEvent fires, so its handlers see the handle back at its start.
        gameObject.transform.position = PSTS;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        GameObject.Find("stretch").GetComponent<AudioSource>().Pause();
        GameObject.Find("SlimeLong").transform.DOScale(new Vector2(1, 0), 0.2f).SetEase(Ease.InOutElastic);

        // Zero-length tween, so SlimeLong's rotation resets at once.
        GameObject.Find("SlimeLong").transform.DORotate(new Vector3(0, 0, 0), 0);
        GameObject.Find("slime-on-table").GetComponent<BoxCollider>().enabled = true;
        GameManager.Instance.MagnetRect = false;
      

    }

    private void MobinCodeblock()
    {
        dist = Vector3.Distance(p2.transform.position, p1.transform.position);
    }
    private void inDrag()
    {
        Debug.Log("INDRAG");
        Vector3 v3 = gameObject.transform.position - p1.transform.position;
        // Written on every x-pinned drag frame, even after MagnetRect is cleared; with dist 2 and
        // the handle 1 unit above p1, the y scale is 0.5.
        GameObject.Find("SlimeLong").transform.localScale = new Vector2(1, (v3.y / dist));
        if (gameObject.transform.hasChanged)
        {
           
            // Clears Unity's change flag that the position writes above set.
            transform.hasChanged = false;
        
        }


    }
    private void VisibleLayer()
    {
        GameObject.Find("Layer").GetComponent<SpriteRenderer>().enabled = true;
    }

    private void NotVisibleLayer()
    {

        GameObject.Find("Layer").GetComponent<SpriteRenderer>().enabled = false;
    }
}

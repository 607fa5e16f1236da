/*
 * Mouse-drags a handle pinned to BoundOn's x or y and stretches "SlimeLong" after it. Press stores
 * the grab offset and the p1–p2 distance that later drag frames divide by. Release pauses the
 * "stretch" sound that press started, and each stage raises its matching event.
 */
using UnityEngine;
using DG.Tweening;
[RequireComponent(typeof(BoxCollider))]

public class DragBounds2 : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    private Vector3 screenPoint;
    private Vector3 offset;
    public bool BoundonX;
    public bool BoundonY;
    public Vector3 BoundOn;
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
        // Gap from the pointer's world point to the object, added back on each drag frame so the
        // object keeps its grab point instead of snapping under the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        GameObject.Find("stretch").GetComponent<AudioSource>().Play();

        // Each press on an object named "Mold" turns it a further 45 degrees about z and hides
        // "MShadow".
        if (transform.name == "Mold")
        {
            GameObject.Find("MShadow").GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.Rotate(new Vector3(0, 0, 45)); 
        }

        // Refreshed on every press, so moving p1 or p2 between grabs changes the stretch ratio.
        MobinCodeblock();
    }
    void OnMouseDrag()
    {
        Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 v3Pos = Camera.main.ScreenToWorldPoint(v3) + offset;
        // With BoundOn at zero neither pin runs, so the object stays put while ActionMoveEvent
        // still fires.
        v3Pos.y = Mathf.Clamp(v3Pos.y, 0f, 2.5f);
        if (!BoundOn.Equals(Vector3.zero))
        {
            if (BoundonX)
            {
                v3Pos.x = BoundOn.x;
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
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }


        GameObject.Find("stretch").GetComponent<AudioSource>().Pause();
    }

    private void MobinCodeblock()
    {
        dist = Vector3.Distance(p2.transform.position, p1.transform.position);
    }
    private void inDrag()
    {
        Vector3 v3 =gameObject.transform.position - p1.transform.position;
        // Y scale is 0.2 plus the handle's height above p1 over the press-time distance: with dist
        // 2 and the handle 1 unit above p1, it is 0.7.
        GameObject.Find("SlimeLong").transform.localScale = new Vector2(0.6305573f, 0.2f + (v3.y /dist));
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

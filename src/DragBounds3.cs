/*
 * Mouse-drags a handle inside a fixed rectangle and stretches "SlimeLong" from p1 toward it until
 * the handle is pulled high enough to break the stretch. Press raises GameManager's Magnetrotate
 * and MagnetRect flags, remembers the start position and draws the sprite above others. Drag
 * frames place the handle, rescale SlimeLong while MagnetRect holds, and fire the break. Release
 * snaps the handle back, shrinks SlimeLong and clears both flags.
 */
using UnityEngine;
using DG.Tweening;
[RequireComponent(typeof(BoxCollider))]

public class DragBounds3 : MonoBehaviour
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
        // Press position, restored on release so the handle always returns to where it was
        // grabbed.
        PSTS = gameObject.transform.position;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }



        MobinCodeblock();

        // Raised while held and put back to 6 on release.
        GetComponent<SpriteRenderer>().sortingOrder = 10;

    }
    void OnMouseDrag()
    {
        Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 v3Pos = Camera.main.ScreenToWorldPoint(v3) + offset;

        v3Pos.y = Mathf.Clamp(v3Pos.y, -1.09f, 1.47f);
        v3Pos.x = Mathf.Clamp(v3Pos.x, -1.583333f, 1.35f);

        if (GameManager.Instance.MagnetRect)
        {
            
            // Reads the position set on the previous drag frame, so the break fires one frame
            // after the handle passes 1.2; the y clamp's top of 1.47 keeps that height reachable.
            if (gameObject.transform.position.y  > 1.2f)
            {
                // Cleared first so this block runs once per grab and inDrag stops writing
                // SlimeLong's scale for the rest of the grab.
                GameManager.Instance.MagnetRect = false;

                GameObject.Find("SlimeLong").transform.DOScale(new Vector2(1, 0), 0.5f).SetEase(Ease.InOutElastic);
                GameObject.Find("slime-on-table").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("slime-on-table").transform.DOPunchScale(new Vector2(-0.05f, -0.05f), 0.5f, 10, 0.3f).SetEase(Ease.InOutElastic).SetDelay(0.4f);
                GameObject.Find("Boing").GetComponent<AudioSource>().Play();
                GameObject.Find("stretch").GetComponent<AudioSource>().Pause();
            }
        }

        if (!BoundOn.Equals(Vector3.zero))
        {


            if (BoundonX)
            {

                // Unlike the y branch, x is not pinned here; the clamped pointer position is used
                // as is.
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

        // Zero duration, so the rotation resets at once while the scale tween runs for 0.2 s.
        GameObject.Find("SlimeLong").transform.DORotate(new Vector3(0, 0, 0), 0);

       GameObject.Find("slime-on-table").GetComponent<BoxCollider>().enabled = true;
        
        GameManager.Instance.MagnetRect = false;

        // Hides the first two Slimesss entries of the first MagnetSlime found, so that array must
        // hold at least two.
        FindObjectOfType<MagnetSlime>().Slimesss[0].SetActive(false);
        FindObjectOfType<MagnetSlime>().Slimesss[1].SetActive(false);

    }

    private void MobinCodeblock()
    {
        dist = Vector3.Distance(p2.transform.position, p1.transform.position);
    }
    private void inDrag()
    {
        if (GameManager.Instance.MagnetRect)
        {

            Vector3 v3 = gameObject.transform.position - p1.transform.position;
            // Y scale is the height above p1 over the press-time p1–p2 distance: with dist 2 and
            // height 1 it is 0.5, and x stays 1.
            GameObject.Find("SlimeLong").transform.localScale = new Vector2(1, (v3.y / dist));

            if (gameObject.transform.hasChanged)
            {

                transform.hasChanged = false;

            }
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

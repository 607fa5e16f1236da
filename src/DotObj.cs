/*
 * On a click, records the pointer's world offset from this object, spawns DotsPlay's first prefab
 * at the origin, moves DotsPlay's Hand onto this object and raises ActionDownEvent.
 */
using System;
using UnityEngine;
using DG.Tweening;
using elnerex_namespace;

public class DotObj : MonoBehaviour {

    Vector3 screenPoint;
    Vector3 offset;
    public float XAY;
    public float yAY;
    void Start ()
    {
    }
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    void OnMouseDown ()
    {
        Debug.Log("A");
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Instantiate(DotsPlay.instance.dots[0], new Vector3(0,0,0) , Quaternion.identity);
		// DotsPlay.instance must already be set by its Awake, or this and the Instantiate above
		// fail.
		DotsPlay.instance.Hand.transform.DOMove(new Vector2(transform.position.x, transform.position.y), 0.5f);
        Cursor.visible = true;
        // The null check covers the case where nothing has subscribed.
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    void Update ()
    {
    }
}

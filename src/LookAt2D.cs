/*
 * While GameManager's Magnetrotate flag is set, turns this object and Magnet2 toward the mouse,
 * but only while the angle stays inside a fixed band.
 */
using UnityEngine;

public class LookAt2D : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.Magnetrotate) {
			Vector3 difference = Camera.main.ScreenToWorldPoint (Input.mousePosition) - transform.position;
			difference.Normalize ();

			float rotZ = Mathf.Atan2 (difference.y, difference.x) * Mathf.Rad2Deg;
			
            // Subtracting 90 makes 0 mean facing up: a mouse straight above gives 90-90=0.
            if(rotZ-90f>-61.38 && rotZ-90f<40f)
			{
			  transform.rotation = Quaternion.Euler (0f, 0f, rotZ - 90f);
			  GameObject.Find("Magnet2").transform.rotation = Quaternion.Euler (0f, 0f, rotZ - 90f);
			}
		}
	}
}

using UnityEngine;

public class LookAt2D1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.Magnetrotate) {
			Vector3 difference = Camera.main.ScreenToWorldPoint (Input.mousePosition) - transform.position;
			difference.Normalize ();

			float rotZ = Mathf.Atan2 (difference.y, difference.x) * Mathf.Rad2Deg;
			
            // Same aim as LookAt2D with its own angle range; outside it the rotation is left
            // unchanged.
            if(rotZ-90f>-23.13 && rotZ-90f<49.31)
			{
			  transform.rotation = Quaternion.Euler (0f, 0f, rotZ - 90f);
			}
		}
	}
}

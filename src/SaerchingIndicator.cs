/*
 * Spins the object about z at speed degrees per second, independent of frame rate via deltaTime.
 */
using UnityEngine;

public class SaerchingIndicator : MonoBehaviour {

	public float speed;
	void Start()
	{
		
	}
	void Update () {
		transform.Rotate(0,0,Time.deltaTime*speed);
	}
}

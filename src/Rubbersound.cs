/*
 * Plays the "RubberSound" audio source each time a click on this object is released.
 */
using UnityEngine;

public class Rubbersound : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	void OnMouseUp()
	{
		GameObject.Find("RubberSound").GetComponent<AudioSource>().Play();
	}
	void Update()
	{

	}
}

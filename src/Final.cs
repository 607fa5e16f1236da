using UnityEngine;

/// <summary>
/// Empty component. Adding it to an object adds no behaviour.
/// </summary>
public class Final : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

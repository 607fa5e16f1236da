/*
 * Destroys any object that physically collides with this one.
 */
using UnityEngine;

public class Toycollider : MonoBehaviour {

	
	void Start () {
		
	}


     void OnCollisionEnter(Collision col)
    {
        Destroy(col.gameObject);
    }
    
	
	void Update () {
		
	}
}

using UnityEngine;

public class SetAnimationBoolFalse : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// StopObject has an empty body, so calling it changes nothing.
    /// </summary>
    public void StopObject()
    {
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}

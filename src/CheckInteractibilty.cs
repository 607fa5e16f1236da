using UnityEngine;
using UnityEngine.UI;

public class CheckInteractibilty : MonoBehaviour {

   Button myButton;

	// Use this for initialization
	void Start () {

	  myButton = GetComponent<Button>();

	}
	
    public void CheckIntract()
    {
      
    }

	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Counts Shop1-tagged items entering this trigger. Each one is parked and loses its Drag. After
 * the third, it closes the open bag and has EntranceManager finish the check.
 */
using UnityEngine;

public class FaultyLugDetection : MonoBehaviour {

	int FaultyCounter;

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.tag == "Shop1") {

			FaultyCounter++;
			Destroy (col.transform.GetComponent<Drag> ());
			col.transform.position = new Vector2 (3.26f, -1.91f);

			// Only the count of exactly three starts the next step.
			if (FaultyCounter == 3) {
				
				Invoke ("NextInvoke", 1.0f);

			}

		}

	}

	void NextInvoke()
	{

		iTween.ScaleTo (GameObject.Find ("OpenBag"), iTween.Hash ("x", 0f, "y", 0f, "easetype", iTween.EaseType.linear, "time", 1f, "onComplete", "EnterNextShow", "onCompleteTarget", this.gameObject));
	}

	void EnterNextShow()
	{
		GameObject.Find ("EntranceManager").GetComponent<EntranceManager> ().ReturnClear ();


	}





}

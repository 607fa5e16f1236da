/*
 * While the mouse is held, each frame in which a cursor ray hits any collider copies DPM at the
 * cursor's world x and y, with z set to 0, and parents the copy under ToppingParent.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class RaycastCheck : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;

    GameObject RayCastObject;
    // Use this for initialization
    void Start () {


		DOTween.Init();
		RayCastObject = new GameObject();
		RayCastObject.name = "TargetRaycstParent";
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButton(0))
		{   	
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);   	          	
			RaycastHit hit;    	
			if (Physics.Raycast(ray,out hit, 100)) 
			{      
				// The depth passed is screenPoint.z, which keeps its default of 0.
				offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

				GameObject dpm = Instantiate(GameObject.Find("DPM"), new Vector3(offset.x, offset.y, 0), Quaternion.identity);
				dpm.transform.parent = GameObject.Find("ToppingParent").transform;
			}  
		}

	}
}

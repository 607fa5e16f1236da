/*
 * While the left button is held, every frame whose pointer ray hits any collider within 100 units
 * clones the "DPM" object at the pointer's world x and y with z 0, under a container created in
 * Start.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class RaycastCheckCC : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private GameObject RayCastObject;
    void Start()
    {
        DOTween.Init();
        // Empty container that holds every clone.
        RayCastObject = new GameObject();
        RayCastObject.name = "TargetRaycstParent";
    }
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {
                offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
                GameObject dpm = Instantiate(GameObject.Find("DPM"), new Vector3(offset.x,offset.y,0), Quaternion.identity);
                dpm.transform.parent = RayCastObject.transform;
            }
        }
    }
}

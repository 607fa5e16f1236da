using UnityEngine;

/// <summary>
/// The floral powder machine's crank ("handleR"): Drag calls OnMouseDrag while the "Hathi" grip
/// is dragged, and the crank turns about z to face the pointer.
/// </summary>
public class DragRotation : MonoBehaviour
{
    public void OnMouseDrag()
    {
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        difference.Normalize();
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotZ - 90f);
    }
}

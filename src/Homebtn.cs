/*
 * Clicking this object's collider loads the scene named 1.Selection.
 */
using UnityEngine;

public class Homebtn:MonoBehaviour
{

    void Start()
    {

    }

    void OnMouseDown()
    {
        Application.LoadLevel("1.Selection");
    }
    void Update()
    {


    }


}

/*
 * When an object named "stamp" enters this trigger, removes its Drag, starts its Animator and, two
 * seconds later, calls VisaStamped on the "VisaManager" object.
 */
using UnityEngine;



public class VisaStampDetection : MonoBehaviour

{



    // Use this for initialization

    void Start()

    {



    }



    // Update is called once per frame

    void Update()

    {



    }



    void OnTriggerEnter(Collider col)

    {

        if (col.transform.name == "stamp")

        {

            Destroy(col.transform.GetComponent<Drag>());

            col.GetComponent<Animator>().enabled = true;

            Invoke("StampHide", 2.0f);

        }

    }



    void StampHide()

    {

        GameObject.Find("VisaManager").GetComponent<VisaManager>().VisaStamped();

    }



}

/*
 * When a collider tagged Shop1 enters this trigger, the token stops being draggable, is placed in
 * the slot, and TokenManager unlocks the next step.
 */
using UnityEngine;
using DG.Tweening;


public class TokenDetection : MonoBehaviour
{
    public TokenDetection()
    {
    }

    void Start()
    {

    }


    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Shop1")
        {
            Destroy(col.transform.GetComponent<Drag>());
            col.transform.GetComponent<SpriteRenderer>().sortingOrder = 2;
            col.transform.position = new Vector2(1.175f, -0.79f);
            TokenManager.instance.NextOn();

            // Character 4 uses a different slot position and draws above it at order 5.
            if (TokenManager.instance.PrevSelectedChar == 4)
            {
                col.transform.GetComponent<SpriteRenderer>().sortingOrder = 5;
                col.transform.position = new Vector2(1.505f, -0.475f);
            }
        }
    }
}

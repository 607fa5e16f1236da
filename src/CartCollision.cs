/*
 * Counts shop items dropped into the cart. Each object tagged Shop1 that enters has its drag,
 * animation and shine components removed and its collider disabled, then hops to a random spot in
 * the cart. Every fourth item slides the next button in and resets the count.
 */
using DG.Tweening;
using UnityEngine;
public class CartCollision : MonoBehaviour
{

    /// <summary>
    /// Counts items since the last reset. It reaches 4 on the fourth drop and is then set back to
    /// 0.
    /// </summary>
    int A = 0;
    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter(Collider Col)
    {
        if (Col.tag=="Shop1")
        {
            A++;
            elnerex_namespace.elnerex.hit(Col.gameObject);
            elnerex_namespace.elnerex.click();
            Destroy(Col.GetComponent<DragNew1>());
            Destroy(Col.GetComponent<Animator>());
            Destroy(Col.GetComponent<_2dxFX_Shiny_Reflect>());
            Col.GetComponent<BoxCollider>().enabled = false;
            // The float Random.Range picks an x between -3.46 and -2.23, and y stays at -1.24.
            Col.transform.DOJump(new Vector2(Random.Range(-3.46f,-2.23f), -1.24f), 1, 1, .5f, false).SetEase(Ease.Linear);

            if (A>=4)
            {
            GameObject.Find("next").transform.DOMoveX(4.07f, 1).SetEase(Ease.Linear);
                A = 0;
                GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
            }
           }

    }
    // Update is called once per frame
    void Update()
    {

    }
}

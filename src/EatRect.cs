/*
 * Spawns dot sprites at a stored position. AddMask records the position and plays the squeez
 * sound, then places one dot, picked by GameManager.Instance.ColorVal, for each current touch
 * whose ray from the main camera hits a collider. DONEhAND and handhalo each place one more dot at
 * that position, move a hand upward and count their calls. On the tenth call, each reveals or
 * slides in a next object.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class EatRect : MonoBehaviour
{
    /// <summary>
    /// Last position passed to AddMask. Every spawn in this class uses it, not the touch position.
    /// </summary>
    public float xay, yay;
    bool A;
    int dotCount, B;
    public Camera Cam;
    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;

    void Start()
    {


    }

    public void AddMask(float x, float y)
    {


        xay = x;
        yay = y;

        GameObject.Find("squeez").GetComponent<AudioSource>().Play();
        if (Input.touchCount > 0)
        {
            Debug.Log(Input.touchCount);
            HandleInput();
        }
    }
    private void HandleInput()
    {

        touchesOld = new GameObject[touchList.Count];
        touchList.CopyTo(touchesOld);
        touchList.Clear();

        foreach (Touch touch in Input.touches)
        {
            Debug.Log(touch.position);
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit;
            // The ray reaches 100 units and a hit on any collider counts, so two touches that both
            // hit spawn two dots at the same stored point.
            if (Physics.Raycast(ray, out hit, 100.0f))
            {
                Instantiate(DotsPlay.instance.dots[GameManager.Instance.ColorVal], new Vector3(xay, yay, 0), Quaternion.identity);

            }

        }

    }


    void DONEhAND()
    {
        dotCount++;
        GameObject go = Instantiate(DotsPlay.instance.dots[GameManager.Instance.ColorVal], new Vector3(xay, yay, 0), Quaternion.identity);
        go.transform.parent = GameObject.Find("ContainerA").transform;
        DotsPlay.instance.Hand.transform.DOMoveY(1.5f, 0.1f);
        // Because this is an equality test, the reward runs once, on the tenth call, and not on
        // later calls.
        if (dotCount == 10)
        {
            
            GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("next").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("home").GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayAllById("1");
            elnerex_namespace.elnerex.particles_1();
        }
    }


    void handhalo()
    {
        B++;
        Debug.Log("" + B);
        GameObject.Find("Cap").GetComponent<AudioSource>().Play();
        GameObject go = Instantiate(FindObjectOfType<Toppinghallowen>().HalooDot[0], new Vector3(xay, yay, 0), Quaternion.identity);
        go.transform.parent = GameObject.Find("GameObject").transform;
        // Setting the order one above the shared counter and then raising the counter stacks each
        // dot over the last. With topint 5, the dot gets order 6 and topint becomes 6, so the next
        // dot gets 7.
        go.GetComponent<SpriteRenderer>().sortingOrder = GameManager.Instance.topint + 1;
        // This second assignment replaces the first, so the dot ends up under Dots.
        go.transform.parent = GameObject.Find("Dots").transform;
        GameManager.Instance.topint++;
        GameObject.Find("hand").transform.DOMoveY(1.5f, 0.1f);
        if (B == 10)
        {
            GameObject.Find("next1").transform.DOMoveX(3, 1).SetEase(Ease.InOutBack);

        }
    }

    void Update()
    {

    }
}

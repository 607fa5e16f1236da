/*
 * Places a character sprite, chosen from Chrac by GameManager.Instance.Topval, at the point given
 * to AddMask and parents it under ContainerA.
 */
using UnityEngine;
using DG.Tweening;


public class EatRect1 : MonoBehaviour
{
    public float xay, yay;
    bool A;
    int doneCount;

    public GameObject[] Chrac;
   
    void Start()
    {


    }

    public void AddMask(float x, float y)
    {
        Debug.Log("Addmask");

        xay = x;
        yay = y;

        Debug.Log("" + x);
        Debug.Log("" + y);
       
            
      

          
        GameObject go = Instantiate(Chrac[GameManager.Instance.Topval], new Vector3(x, y, 0), Quaternion.identity);
        go.transform.parent = GameObject.Find("ContainerA").transform;
        // Raises the copy's sorting order one above the prefab's own value, so it draws above
        // sprites still at that order.
        go.GetComponent<SpriteRenderer>().sortingOrder  = go.GetComponent<SpriteRenderer>().sortingOrder + 1;
       
    }

    void DONEhAND()
    {
        doneCount++;
        
    }

    void Update()
    {

    }
}

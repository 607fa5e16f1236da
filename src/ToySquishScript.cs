using UnityEngine;

public class ToySquishScript : MonoBehaviour {
    float hight;
	void Start () {
		
	}
	
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
        {
            // hight starts at 0, so the first click gives slime scale y 0.1 and ten clicks give 1.
            // x stays 1.
            hight = hight + 0.1f;
            Debug.Log(hight);

            GameObject.Find("Toy").GetComponent<SpriteRenderer>().sprite = FindObjectOfType<SquishyToy>().afterQuish[0];
            GameObject.Find("slime-1").transform.localScale=new Vector2(1, hight);

        }
	}
}

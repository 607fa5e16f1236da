using UnityEngine;

public class ToySquishScript : MonoBehaviour {
    float height;
	void Start () {
		
	}
	
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
        {
            // height starts at 0, so the first click gives slime scale y 0.1 and ten clicks give 1.
            // x stays 1.
            height = height + 0.1f;
            Debug.Log(height);

            GameObject.Find("Toy").GetComponent<SpriteRenderer>().sprite = FindObjectOfType<SquishyToy>().afterQuish[0];
            GameObject.Find("slime-1").transform.localScale=new Vector2(1, height);

        }
	}
}

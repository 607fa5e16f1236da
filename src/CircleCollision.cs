using UnityEngine;
public class CircleCollision : MonoBehaviour {

    float ColTime;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerStay(Collider col)
    {
        ColTime += Time.deltaTime;
        Debug.Log(ColTime );
        if(ColTime > 0.5)
        {

            Debug.Log(this.gameObject.name);
        }

    }

	// Update is called once per frame
	void Update () {
	
	}
}

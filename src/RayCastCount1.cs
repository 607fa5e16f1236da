/*
 * Counts Bee hits like the other counters, but finishes when CountRay reads 15. The flag A then
 * stops all further ray checks. The finish resets the count, clears the balloon and the toppings,
 * and tweens Mould1, bowl and Mould2 into new places. Done plays the hit and a random sound once
 * Mould1's rotation tween completes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using elnerex_namespace;
public class RayCastCount1 : MonoBehaviour {
    bool A;
	// Use this for initialization
	void Start () {
          
	}
	void Done()
	{
        elnerex.hit (GameObject.Find ("Mould1"));
		// Integer Random.Range excludes its maximum, so a child at index 0 to 7 of Sounds plays,
		// and Sounds needs at least 8 children.
		GameObject.Find ("Sounds").transform.GetChild(Random.Range(0,8)).gameObject.GetComponent<AudioSource>().Play(); 
	}

	void FixedUpdate () {

         if(!A)
        {
		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;         	
			if (Physics.Raycast (ray, out hit, 100)) {             
				if (hit.collider.tag == "Bee") {
                    Destroy(hit.transform.gameObject.GetComponent<BoxCollider>());
					if (GameManager.Instance.CountRay == 15) {

                        A=true;
						// The increment below still runs after this reset, so the next counter
						// starts from 1.
						GameManager.Instance.CountRay = 0;
						Destroy (GameObject.Find ("Ballon"));
                         
						for(int i =0;i<GameObject.Find ("ToppingParent").transform.childCount;i++)
						{
							Destroy(GameObject.Find ("ToppingParent").transform.GetChild(i).gameObject);
						}
						Destroy (GameObject.Find ("Colide1"));
						Destroy(GameObject.Find("ImageNew"));
						GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("ImageNew (1)").transform.DOPunchScale(new Vector2(0.3f,0.3f), 1f, 1,1f).SetEase (Ease.InOutBack);

						GameObject.Find ("Mould1").GetComponent<SpriteRenderer>().enabled = false;
						GameObject.Find ("Mould1").transform.DOLocalJump(new Vector2(-2.09f,2.17f),1f,1,1f).SetEase(Ease.Linear).SetDelay(1f);
						GameObject.Find ("Mould1").transform.DOScale(new Vector2(0.6f,0.6f),2f).SetDelay(1f).SetEase(Ease.InOutBack);
						GameObject.Find ("Mould1").transform.DORotate(new Vector3(0, 0, -20.95f), 2f, RotateMode.Fast).SetEase(Ease.InOutBack).SetDelay(1f).OnComplete(Done);;
						GameObject.Find ("bowl").transform.DOJump(new Vector2(3.51f,-0.15f),1f,1,1f).SetDelay(2f).SetEase(Ease.Linear);
						GameObject.Find ("Mould2").transform.DOJump(new Vector2(0.13f,-0.69f),1f,1,1f).SetDelay(2f).SetEase(Ease.Linear);



					}
					GameManager.Instance.CountRay++;
					Destroy (hit.transform.gameObject);
				}
			}
		}
         }
	}
}

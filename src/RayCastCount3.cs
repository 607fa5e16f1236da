/*
 * Counts Bee hits until CountRay reads 30 and logs the count on every hit. The finish sets A,
 * resets the count, and removes the balloon, the toppings, Colide3 and ImageNew2. It then tweens
 * Mould3 upward, smaller and rotated, and plays no sound and chains no completion callback.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class RayCastCount3 : MonoBehaviour {
	bool A;
	// Use this for initialization
	void Start () {
          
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
					// This logs before the check, so the finishing tap shows 30.
					Debug.Log (GameManager.Instance.CountRay + "ray");
					if (GameManager.Instance.CountRay == 30) {
                      A=true;
						GameManager.Instance.CountRay = 0;
						Destroy (GameObject.Find ("Ballon"));
						for(int i =0;i<GameObject.Find ("ToppingParent").transform.childCount;i++)
						{
							Destroy(GameObject.Find ("ToppingParent").transform.GetChild(i).gameObject);
						}
						Destroy (GameObject.Find ("Colide3"));
						Destroy(GameObject.Find("ImageNew2"));
						GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("ImageNew (3)").transform.DOPunchScale(new Vector2(0.3f,0.3f), 1f, 1,1f).SetEase (Ease.InOutBack);
						GameObject.Find ("Mould3").GetComponent<SpriteRenderer>().enabled = false;
						GameObject.Find ("Mould3").transform.DOLocalJump(new Vector2(-0.02f,2.17f),1f,1,1f).SetDelay(1f).SetEase(Ease.Linear);
						GameObject.Find ("Mould3").transform.DOScale(new Vector2(0.3104521f,0.3104521f),2f).SetDelay(1f).SetEase(Ease.InOutBack);
						GameObject.Find ("Mould3").transform.DORotate(new Vector3(0, 0, -20.95f), 2f, RotateMode.Fast).SetDelay(1f).SetEase(Ease.InOutBack);
					}
					// This runs on every Bee hit, including the finishing one, so after the reset
					// CountRay is left at 1.
					GameManager.Instance.CountRay++;
					Destroy (hit.transform.gameObject);
				}
			}
		}
        }
	}
}

/*
 * Counts taps on Bee-tagged objects. Each physics step, while the mouse is held, casts a ray up to
 * 100 units from the cursor and destroys any Bee it hits, incrementing the shared
 * GameManager.CountRay. The Bee hit while the count reads 18 also starts the finish sequence.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using elnerex_namespace;
public class RayCastCount : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
          
	}
	
    

	void FixedUpdate () {


		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;         	
			if (Physics.Raycast (ray, out hit, 100)) {             
				if (hit.collider.tag == "Bee") {
                    // Removing the collider first keeps later rays from hitting this Bee again
                    // before Destroy takes effect.
                    Destroy(hit.transform.gameObject.GetComponent<BoxCollider>());
                    
					if (GameManager.Instance.CountRay == 18) {
						Destroy (GameObject.Find ("Colide"));
                        Destroy(GameObject.Find("Image"));
						GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("Image (1)").transform.DOPunchScale(new Vector2(0.3f,0.3f), 1f, 1, 1f).SetEase (Ease.InOutBack);
	                    GameObject.Find ("Mould0").GetComponent<SpriteRenderer>().enabled = false;
						GameObject.Find ("Ballon").transform.DOMoveY (0f, 1f).SetEase(Ease.Linear).SetDelay(0.5f);
						elnerex.hit (GameObject.Find ("Mould0"));
						GameObject.Find ("Sounds").transform.GetChild(Random.Range(0,8)).gameObject.GetComponent<AudioSource>().Play(); 

					}
					GameManager.Instance.CountRay++;
					Destroy (hit.transform.gameObject);
				}
			}
		}

	}
   
	

}

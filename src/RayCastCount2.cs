/*
 * Counts Bee hits until CountRay reads 25, then sets A so no more rays are cast. The finish resets
 * the count, clears the balloon and the ToppingParent children, and tweens Mould2 upward, smaller
 * and rotated. It also lowers Ballon1. Done runs when the scale tween completes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using elnerex_namespace;
public class RayCastCount2 : MonoBehaviour {
	bool A;

	// Use this for initialization
	void Start () {
          
	}
	void Done()
	{
        elnerex.hit (GameObject.Find ("Mould2"));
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
					if (GameManager.Instance.CountRay == 25) {
                      A=true;
						GameManager.Instance.CountRay = 0;
						Destroy (GameObject.Find ("Ballon"));
						// Destroy is deferred to the end of the frame, so childCount stays the
						// same during the loop and every child is removed.
						for(int i =0;i<GameObject.Find ("ToppingParent").transform.childCount;i++)
						{
							Destroy(GameObject.Find ("ToppingParent").transform.GetChild(i).gameObject);
						}
						Destroy (GameObject.Find ("Colide2"));
						Destroy(GameObject.Find("ImageNew1"));
						GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("ImageNew (2)").transform.DOPunchScale(new Vector2(0.3f,0.3f), 1f, 1,1f).SetEase (Ease.InOutBack);
						GameObject.Find ("Mould2").GetComponent<SpriteRenderer>().enabled = false;
						GameObject.Find ("Mould2").transform.DOLocalJump(new Vector2(-0.02f,2.17f),1f,1,1f).SetEase(Ease.Linear).SetDelay(1f);
						// Done is chained to this 2-second tween, which starts after a 1-second
						// delay, so the hit and the sound come about 3 seconds after the finishing
						// tap.
						GameObject.Find ("Mould2").transform.DOScale(new Vector2(0.3104521f,0.3104521f),2f).SetEase(Ease.InOutBack).SetDelay(1f).OnComplete (Done);
						GameObject.Find ("Mould2").transform.DORotate(new Vector3(0, 0, -20.95f), 2f, RotateMode.Fast).SetEase(Ease.InOutBack).SetDelay(1f);
                        GameObject.Find("Ballon1").transform.DOMoveY(0f, 1f).SetDelay(1.5f).SetEase(Ease.Linear);
					}
					GameManager.Instance.CountRay++;
					Destroy (hit.transform.gameObject);
				}
			}
		}
          }
	}
}

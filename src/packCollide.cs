/*
 * When a "Price" object enters, destroys it, plays the click sound and hides "HandNew".
 * CashRegistry then spawns new items, and "Pack" slides to x = 6 in half a second.
 */
using UnityEngine;
using DG.Tweening;
using elnerex_namespace;

public class packCollide : MonoBehaviour
{
	void Start()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Price")
		{
			elnerex.hit (this.gameObject);
			GameObject.Find ("click_1").GetComponent<AudioSource> ().Play ();
			Destroy(other.gameObject);
			GameObject.Find("HandNew").GetComponent<SpriteRenderer>().enabled = false;
			FindObjectOfType<CashRegistry>().InstatiateItems();
			FindObjectOfType<CashRegistry>().B = 0;
			GameObject.Find("Pack").transform.DOMoveX(6,0.5f).SetEase(Ease.Linear);
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}

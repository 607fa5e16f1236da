/*
 * Acts as a drop target for the shop items that ShoppingManager tags "Shop1" to "Shop4". A
 * matching item is locked in place and its sprite is copied onto this object's child numbered one
 * lower than the tag. Its grid entry is then hidden and a counter goes up. Update watches that
 * counter, and once it reaches 4 it shows the done panel and calls nextload three seconds later to
 * show the next button.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using elnerex_namespace;

public class ShopDetection : MonoBehaviour
{

	//0 = Shop1
	//1 = Shop2
	//2 = Shop3
	//3 = Shop4

	private int nextscenecounter;
	public GameObject Indicator;
	public GameObject NextBt;
	public GameObject WorkDonePt;

    // Use this for initialization
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Checked each frame; setting the counter back to 0 below keeps the done panel and the
		// delayed nextload from being started again on every following frame.
		if (nextscenecounter == 4)
		{
			Debug.Log ("Done");
			WorkDonePt.SetActive (true);
			// Invoke finds nextload by its name, so renaming that method silently breaks this
			// delay.
			Invoke ("nextload", 3.0f);
			nextscenecounter = 0;
		}
	}

	public void nextload()
	{
		NextBt.SetActive (true);
		elnerex.very_good();
	}

	void OnTriggerEnter(Collider col)
	{
        // The click sound plays for any collider that enters, whether or not its tag matches.
        elnerex.click();
        // Each tag branch works the same way with its own index: Shop1 uses child 0 and
        // GridItems[0], on through Shop4 with child 3 and GridItems[3].
        if (col.transform.tag == "Shop1")
		{
			// Removing Drag and the item's collider stops the player moving it again or having it
			// enter a trigger a second time.
			Destroy (col.transform.GetComponent<Drag> ());
			col.GetComponent<BoxCollider> ().enabled = false;
			transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = col.GetComponent<SpriteRenderer> ().sprite;
			transform.GetChild (0).gameObject.SetActive (true);
			// The item itself is hidden; its sprite now shows on this object's child instead.
			col.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ShopManager").GetComponent <ShoppingManager > ().GridItems [0].gameObject.SetActive (false);
			// Turns off this object's own box collider as well.
			GetComponent<BoxCollider> ().enabled = false;
			nextscenecounter = nextscenecounter + 1;
			GameObject.Find ("starParticles").GetComponent<ParticleSystem> ().Play ();
        }
		if (col.transform.tag == "Shop2")
		{
			Destroy (col.transform.GetComponent<Drag> ());
			col.GetComponent<BoxCollider> ().enabled = false;
			transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = col.GetComponent<SpriteRenderer> ().sprite;
			transform.GetChild (1).gameObject.SetActive (true);
			col.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ShopManager").GetComponent <ShoppingManager > ().GridItems [1].gameObject.SetActive (false);
			GetComponent<BoxCollider> ().enabled = false;
			nextscenecounter = nextscenecounter + 1;
			GameObject.Find ("starParticles").GetComponent<ParticleSystem> ().Play ();
        }
		if (col.transform.tag == "Shop3")
		{
			Destroy (col.transform.GetComponent<Drag> ());
			col.GetComponent<BoxCollider> ().enabled = false;
			transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = col.GetComponent<SpriteRenderer> ().sprite;
			transform.GetChild (2).gameObject.SetActive (true);
			col.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ShopManager").GetComponent <ShoppingManager > ().GridItems [2].gameObject.SetActive (false);
			GetComponent<BoxCollider> ().enabled = false;
			nextscenecounter = nextscenecounter + 1;
			GameObject.Find ("starParticles").GetComponent<ParticleSystem> ().Play ();
        }
		if (col.transform.tag == "Shop4")
		{
			Destroy (col.transform.GetComponent<Drag> ());
			col.GetComponent<BoxCollider> ().enabled = false;
			transform.GetChild (3).GetComponent<SpriteRenderer> ().sprite = col.GetComponent<SpriteRenderer> ().sprite;
			transform.GetChild (3).gameObject.SetActive (true);
			col.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ShopManager").GetComponent <ShoppingManager > ().GridItems [3].gameObject.SetActive (false);
			GetComponent<BoxCollider> ().enabled = false;
			nextscenecounter = nextscenecounter + 1;
			GameObject.Find ("starParticles").GetComponent<ParticleSystem> ().Play ();
        }

    }

}

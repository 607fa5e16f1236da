using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bird : MonoBehaviour {

	public float upForce;
	bool isDead;

	Animator anim;
	Rigidbody2D rb2d;
    [SerializeField]
    Sprite[] FlappSprites;
    // Use this for initialization
    void Start () {
		rb2d = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(isDead==false && Input.GetMouseButtonDown(0))
		{
			print("Flap Now");
			// Zeroing velocity first gives every flap the same lift, however fast the bird is
			// falling.
			rb2d.velocity = Vector2.zero;
            StartCoroutine(FlapNow());
            rb2d.AddForce(new Vector2(0,upForce));
		}
	}

    IEnumerator FlapNow()
    {
        // The sprite cycle starts a frame later and shows each sprite for 0.1 s. Rapid taps run
        // overlapping cycles.
        yield return null;
        {
            for (int i = 0; i < FlappSprites.Length; i++)
            {
                GetComponent<SpriteRenderer>().sprite = FlappSprites[i];
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

	private void OnCollisionEnter2D(Collision2D other) {
		// A collision ends the game: the bird stops and takes no more taps, no more pipes come, and
		// the ground and the pipes stand still.
		rb2d.velocity = Vector2.zero;
		isDead = true;
		FindObjectOfType<PipeSpawner>().GameOver();
		FindObjectOfType<LandControl>().GameOver();
		foreach (PipeMove pipe in FindObjectsOfType<PipeMove>())
			pipe.GameOver();
	}
}

/*
 * Fades a full-screen sprite and the "TextK" label out, starting one second after the scene opens
 * and the ad banner is hidden; Escape jumps to scene index 14.
 */
using UnityEngine;
using System.Collections;

public class Cleaning : MonoBehaviour {

    public GameObject b_bg;

	// Use this for initialization
	IEnumerator Start () {

        ElneRexAds.Hide_Banner();
        yield return new WaitForSeconds(1);
        isFading = true;
	}


    void Next()
    {
		Application.LoadLevel(Application.loadedLevel + 1);
    }


    bool isFading;

    // Update is called once per frame
    void Update ()
    {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (14);
		}

		if (isFading) {

			// Alpha drops 0.01 per frame, not per second, so from 1 it reaches 0 after about 100
			// frames; only the sprite's alpha decides when fading stops.
			b_bg.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, b_bg.GetComponent<SpriteRenderer> ().color.a - 0.01f);
			GameObject.Find ("TextK").GetComponent<UnityEngine.UI.Text> ().color = new Color (1, 1, 1, GameObject.Find ("TextK").GetComponent<UnityEngine.UI.Text> ().color.a - 0.01f);
			if (b_bg.GetComponent<SpriteRenderer> ().color.a <= 0)
				isFading = false;
		}
    }
}

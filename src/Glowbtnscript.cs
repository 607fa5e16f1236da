/*
 * Toggles a glow effect on each tap: it turns bloom on, swaps the bulb sprite and shows the Black
 * object, then reverses all three on the next tap.
 */
using UnityEngine;

public class Glowbtnscript : MonoBehaviour {

    /// <summary>
    /// Cycles through 1 and 2 and then resets to 0, so odd taps switch the glow on and even taps
    /// switch it off.
    /// </summary>
    int A;
    public Sprite[] Bulbs;
    public GameObject Black;
    public GameObject Cam;

    // Use this for initialization
    void Start () {
	
	}
    void OnMouseDown()
    {
        A++;

        if (A == 1)
        {
            Cam.GetComponent<FastMobileBloom>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = Bulbs[0];
            Black.SetActive(true);
        }

        if (A == 2)
        {
            Cam.GetComponent<FastMobileBloom>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = Bulbs[1];
            Black.SetActive(false);
            A = 0;
        }

    }
    // Update is called once per frame
    void Update ()
    {
	
	}
}

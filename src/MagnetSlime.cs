/*
 * At start it clears two magnet flags on the shared GameManager and hides the banner. Btn offers
 * scene navigation and a store page, and holding Escape loads scene 14.
 */
using UnityEngine;

public class MagnetSlime : MonoBehaviour {
    public GameObject[] Slimesss;
	// Use this for initialization
	void Start () {
        GameManager.Instance.Magnetrotate = false;
        GameManager.Instance.MagnetRect = false;
        ElneRexAds.Hide_Banner();
    }
    void Btn(int Select)
    {
        if (Select == 1)
        {
            Application.LoadLevel(9);
        }
        if(Select == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
        if(Select == 3)
        {
            // Select 3 reloads the current scene.
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    // Update is called once per frame
    void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(14);
        }
    }
}

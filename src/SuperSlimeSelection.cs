/*
 * Runs the super slime selection screen. On start it clears the stored selection, unlocks item
 * buttons according to thresholds on the saved LevelNumber1 value, and hides the banner ad. A
 * button press stores the chosen index on GameManager.Instance and loads build index 26 after one
 * second. Escape loads build index 14 instead.
 */
using UnityEngine;
using System.Collections;
using elnerex_namespace;

public class SuperSlimeSelection : MonoBehaviour 
{

	public GameObject[] Items;
	public GameObject[] Locks;
	void Start()
	{
        GameManager.Instance.SuperSlimeInt = 0;
		// The thresholds add up: a saved value of 2500 passes the first four checks, enabling
		// Items[2] through Items[5] and hiding Locks[0] through Locks[3]. Items[i] always pairs
		// with Locks[i - 2], and Items[0] and Items[1] are never changed here.
		if (PlayerPrefs.GetInt ("LevelNumber1") >= 1000 ) 
		{
            Items[2].GetComponent<tk2dButton>().enabled = true;
				Locks[0].SetActive(false);
		}


		if (PlayerPrefs.GetInt ("LevelNumber1") >= 1400) 
		{
            Items[3].GetComponent<tk2dButton>().enabled = true;
            Locks[1].SetActive(false);
		}

		if (PlayerPrefs.GetInt ("LevelNumber1") >= 2000) 
		{
			Items[4].GetComponent<tk2dButton>().enabled = true;
            Locks[2].SetActive(false);
		}

		if (PlayerPrefs.GetInt ("LevelNumber1") >= 2500) 
		{
			Items[5].GetComponent<tk2dButton>().enabled = true;
            Locks[3].SetActive(false);
		}
        if (PlayerPrefs.GetInt("LevelNumber1") >= 3200)
        {
            Items[6].GetComponent<tk2dButton>().enabled = true;
            Locks[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelNumber1") >= 4000)
        {
            Items[7].GetComponent<tk2dButton>().enabled = true;
            Locks[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelNumber1") >= 5000)
        {
            Items[8].GetComponent<tk2dButton>().enabled = true;
            Locks[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelNumber1") >= 10000)
        {
            Items[9].GetComponent<tk2dButton>().enabled = true;
            Locks[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelNumber1") >= 15000)
        {
            Items[10].GetComponent<tk2dButton>().enabled = true;
            Locks[8].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelNumber1") >= 20000)
        {
            Items[11].GetComponent<tk2dButton>().enabled = true;
            Locks[9].SetActive(false);
        }
        
        ElneRexAds.Hide_Banner();
    }

    void Btn(int Select)
    {
        // Select also picks the bowl by name, so Select 3 passes the object named "Bowl3" to
        // elnerex.hit.
        GameManager.Instance.SuperSlimeInt = Select;
        elnerex.click();
        elnerex.hit(GameObject.Find("Bowl" + Select));
        // The scene switch runs as a coroutine, so the click and hit calls above get one second
        // before the level changes.
        StartCoroutine(SceneLoad());
     }

    IEnumerator SceneLoad()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(26);

    }
    void H()
    {
        Application.LoadLevel("1.Selection");
    }

	void Update()
	{
		// GetKey stays true on every frame the key is held, so this check repeats until the new
		// level replaces this one.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel (14);	
		}
	}
}

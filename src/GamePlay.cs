/*
 * Copies one of four UI text entries into the tk2dTextMesh on Text's first child and writes it
 * into the SpinWheel's prize list at the matching index, playing the BTS sound each time. Every
 * frame, the object named Button is enabled only while all four entries hold text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
	public GameObject Text;
	public Text[] aaa;


	// Use this for initialization
	void Start()
    {

    }

	public void One(string A)
	{
		GameObject.Find ("BTS").GetComponent<AudioSource>().Play();
		Text.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = aaa[0].text;
		Debug.Log(""+aaa[0].text);
		// Inserting at index 0 shifts the old entry to index 1, which RemoveAt then drops, so the
		// net effect is a replacement: ["p","q"] becomes ["x","p","q"] and then ["x","q"]. Two,
		// Three and Four do the same at indexes 1, 2 and 3.
		GameObject.FindObjectOfType<SpinWheel>().prize.Insert(0,aaa[0].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.RemoveAt(1);

	}

	public void Two(string A)
	{
		GameObject.Find ("BTS").GetComponent<AudioSource>().Play();
		Text.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = aaa[1].text;
		Debug.Log(""+aaa[1].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.Insert(1,aaa[1].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.RemoveAt(2);

	}

	public void Three(string A)
	{
		GameObject.Find ("BTS").GetComponent<AudioSource>().Play();
		Text.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = aaa[2].text;
		Debug.Log(""+aaa[2].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.Insert(2,aaa[2].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.RemoveAt(3);

	}

	public void Four(string A)
	{
		GameObject.Find ("BTS").GetComponent<AudioSource>().Play();
		Text.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = aaa[3].text;
		Debug.Log(""+aaa[3].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.Insert(3,aaa[3].text);
		GameObject.FindObjectOfType<SpinWheel>().prize.RemoveAt(4);

	}


	// Update is called once per frame
	void Update ()
	{
		if (aaa [0].text != string.Empty && aaa [1].text != string.Empty && aaa [2].text != string.Empty && aaa [3].text != string.Empty)
			GameObject.Find("Button").GetComponent<tk2dButton>().enabled = true;
		else 
			GameObject.Find("Button").GetComponent<tk2dButton>().enabled = false;

	}
}

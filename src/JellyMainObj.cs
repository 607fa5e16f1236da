using UnityEngine;

public class JellyMainObj : MonoBehaviour {
    public GameObject[] Scenes;
	public GameObject Players;
	// Use this for initialization
	void Start () {
		
	}
	
	public void ScenePanel(int Select)
    {
       
        
    }
	// Update is called once per frame
	void Update () {
		
	}
}

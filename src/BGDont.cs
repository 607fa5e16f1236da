using UnityEngine;

public class BGDont : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update () {
		
	}
}

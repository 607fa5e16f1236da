/*
 * Holds UI references for a wheel screen; Select prints its number and loads the scene after the
 * current one in build order.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class WheelGame : MonoBehaviour
{
    public Text aaa;
    void Start()
    {
    }
     void Select(int n)
     {
        print(n);
        Application.LoadLevel(Application.loadedLevel + 1);
     }
    public GameObject[] Pannel;

    public void AAA(string A)
    {
        A=aaa.text;
        Debug.Log(""+aaa.text);
    }
    void Update()
    {
        
        
    }
}

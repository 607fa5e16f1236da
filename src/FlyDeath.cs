/*
 * Buttons pass a code to Btns: 1 reloads the current level, 2 loads the selection scene by name,
 * and 3 opens the app's Play Store page.
 */
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine;

public class FlyDeath : MonoBehaviour {
	void Start () {
		
	}
	
	
	public void Btns(int Select){

		if (Select == 1) {
				Application.LoadLevel (Application.loadedLevel);
				
		}		
        if (Select == 2) {
                Application.LoadLevel ("1.Selection");
				
		}
        if (Select == 3) {
                Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
				
		}	
	}
	
	
	void Update () {
		
	}
}

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene: callers set SceneNumber and load "LoadingScene"; this shows the loading
/// screen and then loads build index SceneNumber.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public static int SceneNumber;

    IEnumerator Start()
    {
        FindObjectOfType<FadeScreen>().FadeInLoadingScreen(1f);
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(SceneNumber);
    }
}

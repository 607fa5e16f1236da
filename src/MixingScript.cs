/*
 * Stages the ingredient scene. Unless the toilet mode is on, the ingredients jump in one after
 * another with a whoosh. The salt button shakes salt and then unlocks the shaving cream, and Next
 * picks the following scene from the GameManager mode flags. A tissue button replays the same
 * entrance, and b_bg fades out frame by frame from the start.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MixingScript : MonoBehaviour
{

    public GameObject b_bg;
    bool isFading = true;

    /// <summary>
    /// Set in Awake to the newest instance, so other scripts can reach it without searching for it.
    /// </summary>
    public static MixingScript Instance;

    public Sprite[] BgArray;
    void Awake()
    {

        Instance = this;
    }

    public GameObject Toiletthings;
    void Start()
    {

        if (GameManager.Instance.ToiletBool == true)
        {
            Toiletthings.SetActive(true);
            GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {

            Toiletthings.SetActive(false);

            GameObject.Find("frypan").GetComponent<SpriteRenderer>().enabled = true;

            // Background must be a valid index into BgArray.
            GameObject.Find("bg").GetComponent<SpriteRenderer>().sprite = BgArray[GameManager.Instance.Background];

            // The six jumps are spaced 0.5 s apart, and each one calls PlayWhoosh when it starts.
            GameObject.Find("frypan").transform.DOJump(new Vector2(-2.07f, 0), 2, 1, 1f, false).SetEase(Ease.Linear).OnStart(PlayWhoosh);

            GameObject.Find("salt").transform.DOJump(new Vector2(0.95f, 1.15f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(0.5f).OnStart(PlayWhoosh);

            GameObject.Find("water").transform.DOJump(new Vector2(1.03f, -1.5f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(1f).OnStart(PlayWhoosh);

            GameObject.Find("BakingSoda").transform.DOJump(new Vector2(2.55f, 1.35f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(1.5f).OnStart(PlayWhoosh);

            GameObject.Find("Shaving").transform.DOJump(new Vector2(3.33f, -1.41f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(2f).OnStart(PlayWhoosh);

            GameObject.Find("paste").transform.DOJump(new Vector2(4.21f, 1.02f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(2.5f).OnStart(PlayWhoosh);

        }




        ElneRexAds.Hide_Banner();



    }

    void PlayWhoosh()
    {
        if (GameObject.Find("Woosh").GetComponent<AudioSource>().isPlaying == false)
        {
            GameObject.Find("Woosh").GetComponent<AudioSource>().Play();
        }
        // Every call starts its own stop timer, so the sound is cut 0.5 s after each item starts
        // moving, which matches the spacing between items.
        StartCoroutine(StopWhoosh());
    }

    IEnumerator StopWhoosh()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Woosh").GetComponent<AudioSource>().Stop();
    }

    public void Namak()
    {

        StartCoroutine(ShakeSalt());



    }

    IEnumerator ShakeSalt()
    {
        GameObject.Find("SaltS").GetComponent<AudioSource>().Play();
        // There are four up-and-down cycles of 0.6 s each, about 2.4 s in all. Each 0.5 s move
        // begins before the previous one has finished.
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.3f);
            GameObject.Find("salt").transform.DOMoveY(0.98f, 0.5f);
            yield return new WaitForSeconds(0.3f);
            GameObject.Find("salt").transform.DOMoveY(1.24f, 0.5f);
        }
        GameObject.Find("salt").transform.DOMoveX(8, 1);

        GameObject.Find("SaltS").GetComponent<AudioSource>().Pause();

        yield return new WaitForSeconds(0.5f);

        // The effect starts half a second after the salt leaves.
        FindObjectOfType<Dragmix2>().PlayEffetcs();

        yield return new WaitForSeconds(1);

        // The shaving cream becomes clickable and animated only after the salt step ends, which
        // keeps the ingredients in order.
        GameObject.Find("Shaving").GetComponent<BoxCollider>().enabled = true;

        GameObject.Find("Shaving").GetComponent<Animator>().enabled = true;

    }
    private void Next()
    {
        // The flags are tested in this order and the first true one wins; if none is set, the
        // target is scene 5. The target is passed to LoadingScene through its static SceneNumber
        // before that scene is loaded by name.
        if (GameManager.Instance.MagnetMain == true)
        {
            LoadingScene.SceneNumber = 17;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else if (GameManager.Instance.CosmeticSLime == true)
        {

            LoadingScene.SceneNumber = 15;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else if (GameManager.Instance.Mixbottles == true)
        {

            LoadingScene.SceneNumber = 12;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else if (GameManager.Instance.CheckHalo == true)
        {

            LoadingScene.SceneNumber = 9;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else if (GameManager.Instance.MermaidSlime == true)
        {

            LoadingScene.SceneNumber = 13;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else if (GameManager.Instance.ChoclateSlime == true)
        {

            LoadingScene.SceneNumber = 14;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else if (GameManager.Instance.HorseBool == true)
        {

            LoadingScene.SceneNumber = 11;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }
        else
        {
            LoadingScene.SceneNumber = 5;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

        }

    }

    private void TissueBtn()
    {
        // Disabling the button stops the tissue step from running twice.
        GameObject.Find("tissue-1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;

        GameObject.Find("TissueIn").GetComponent<SpriteRenderer>().enabled = true;

        // This is the same staggered entrance as in Start.
        GameObject.Find("frypan").transform.DOJump(new Vector2(-2.07f, 0), 2, 1, 1f, false).SetEase(Ease.Linear).OnStart(PlayWhoosh);

        GameObject.Find("salt").transform.DOJump(new Vector2(0.95f, 1.15f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(0.5f).OnStart(PlayWhoosh);

        GameObject.Find("water").transform.DOJump(new Vector2(1.03f, -1.5f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(1f).OnStart(PlayWhoosh);

        GameObject.Find("BakingSoda").transform.DOJump(new Vector2(2.55f, 1.35f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(1.5f).OnStart(PlayWhoosh);

        GameObject.Find("Shaving").transform.DOJump(new Vector2(3.33f, -1.41f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(2f).OnStart(PlayWhoosh);

        GameObject.Find("paste").transform.DOJump(new Vector2(4.21f, 1.02f), 2, 1, 1f, false).SetEase(Ease.Linear).SetDelay(2.5f).OnStart(PlayWhoosh);
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {

            Application.LoadLevel(14);

        }

        // Alpha drops by 0.01 per frame, so from full opacity the fade takes about 100 frames and
        // its length depends on the frame rate. RGB is set back to white on every frame.
        if (isFading == true)
        {
            b_bg.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, b_bg.GetComponent<SpriteRenderer>().color.a - 0.01f);
            if (b_bg.GetComponent<SpriteRenderer>().color.a <= 0f)
            {
                isFading = false;
            }
        }

    }


}

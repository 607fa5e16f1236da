    /*
     * Runs the football slime scene: choosing a ball, moving through two Next steps and then
     * setting up the goal-kicking stage. Start resets the GameManager flags and slides the "P"
     * scroll view from 1 to 0. Balss stores the chosen ball index, which later selects the sprite
     * for every spawned ball. NextBtn1 clears the cooking objects, activates the goal items,
     * spawns the ball and switches cameras. After 1.4 seconds it sets Footbalhit, which lets
     * FootballHit kick. NewFootBall respawns the ball, and the goal count is stored in
     * PlayerPrefs.
     */
    using System.Collections;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using DG.Tweening;
    using System.Collections.Generic;

public class FootballScene : MonoBehaviour {

    public Sprite[] Colorssss;
    public Sprite[] Balls;
    public Sprite[] ColorSlime;
    public GameObject Footballsss;
    public GameObject PanelAll;

    public GameObject Fotbalslime;

    public GameObject[] GoalItems;

    public Text GoalText;

    public GameObject[] Tkcams;

    void Start()
    {
        GameManager.Instance.Football = true;
        GameManager.Instance.Football1 = false;
        GameManager.Instance.Footbalhit = false;
        GameManager.Instance.goolkeeper = false;
        StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 1f, 0f, 2f));

        ElneRexAds.Hide_Banner();
    }
    /// <summary>
    /// t grows by deltaTime/duration each frame; with duration 2 at 60 fps this takes about 120
    /// frames. Lerp clamps t, so the last frame lands exactly on endPosition, and both axes use the
    /// same values.
    /// </summary>
    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5F);
        print("L");
        float t = 0;
        while (t < 1)
        {
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;
        }
    }

    /// <summary>
    /// Select later indexes Balls, so it has to lie within that array.
    /// </summary>
    public void Balss(int Select)
    {
        GameObject.Find("Click").GetComponent<AudioSource>().Play();

        GameManager.Instance.Ballint = Select;
        GameObject.Find("Color").GetComponent<BoxCollider>().enabled = true;   
        GameObject.Find("Sign").GetComponent<Animator>().enabled = true;        
        PanelAll.SetActive(false);

    }
   
    IEnumerator NextBtn()
    {
        GameObject.Find("Next1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;

        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("Next1"));        
        GameManager.Instance.Football1 = true;
        
    }

    IEnumerator NextBtn1()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GoalIncrement();

        GameObject.Find("Next2").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("Next2"));
        Destroy(GameObject.Find("Main"));
        Destroy(GameObject.Find("frypan"));
        GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;

        // GoalItems needs at least seven entries.
        for (int a = 0;a<7;a++)
        {
            GoalItems[a].SetActive(true);
        }

        GameObject ball = Instantiate(Fotbalslime);

        ball.transform.localScale = new Vector2(1.911816f, 1.911816f);
        ball.transform.parent = GameObject.Find("Footballcontain").transform;
        ball.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().Balls[GameManager.Instance.Ballint];
        // The slime child always gets the first ColorSlime sprite.
        ball.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().ColorSlime[0];
        Tkcams[0].SetActive(false);
        Tkcams[1].SetActive(true);
        // Seven waits of 0.2 seconds give a 1.4-second pause before kicking is allowed.
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(0.2f);
        }
        GoalText.GetComponent<Text>().enabled = true;
        // Enables FootballHit's single kick.
        GameManager.Instance.Footbalhit = true;

    }

    public void NewFootBall()
    {
        GameObject ball = Instantiate(Fotbalslime);

        ball.transform.parent = GameObject.Find("Footballcontain").transform;

        // The new ball is parented first, so a count above 1 means an older ball sits at index 0
        // and is removed.
        if (GameObject.Find("Footballcontain").transform.childCount > 1)
        {
            Destroy(GameObject.Find("Footballcontain").transform.GetChild(0).gameObject);
        }

        ball.transform.localScale = new Vector2(1.911816f, 1.911816f);
        ball.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().Balls[GameManager.Instance.Ballint];
        ball.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().ColorSlime[0];
    }
    public int FootballInt
    {
        set
        {
            PlayerPrefs.SetInt("FootballInt", value);
        }
        get
        {
            // A value of 1 is returned when nothing has been stored yet.
            return PlayerPrefs.GetInt("FootballInt", 1);
        }
    }


    public void GoalIncrement()
    {
        GoalText.text = "Goal= " + FootballInt;
    }
    #region
    /// <summary>
    /// 1 opens the selection scene, 2 reloads the current scene, and any other value does nothing.
    /// </summary>
    public void BtnPanels(int Select)
    {
        if (Select == 1)
        {
            Application.LoadLevel("1.Selection");
        }
        if (Select == 2)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    #endregion

    // Update is called once per frame
    void Update () {

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(14);
        }
    }
}

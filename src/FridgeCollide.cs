/*
 * When another 2D collider enters the trigger, it launches a spinning coin toward the coin
 * counter. The coin jump's completion adds one to a persistent count stored under "LevelNumber"
 * and refreshes the text. A collider tagged Tag1 also destroys this object and spawns a new player
 * from jellyscript.Playerinst, selected by JelloSpriteInt and added to jellyscript.Player. Every
 * full thousand in the count enables one more scene button and removes its lock.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FridgeCollide : MonoBehaviour {

    public GameObject Coinssss;
    public Text CoinsText;

    /// <summary>
    /// Persisted in PlayerPrefs with a default of 1, and used here as the coin total.
    /// </summary>
    public int LevelNumber
    {
        get { return PlayerPrefs.GetInt("LevelNumber", 1); }
        set { PlayerPrefs.SetInt("LevelNumber", value); }
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        GameObject coin = Instantiate(Coinssss, new Vector2(GameObject.Find("ChildObj").transform.position.x, GameObject.Find("ChildObj").transform.position.y), Quaternion.identity);
        // CoinDone runs when the 1s jump completes. The coin is destroyed at 2s, after the
        // callback.
        coin.transform.DOJump(new Vector2(GameObject.Find("Coins").transform.position.x, GameObject.Find("Coins").transform.position.y), 1, 1, 1).SetEase(Ease.Linear).OnComplete(CoinDone);
        coin.transform.DOPunchRotation(new Vector3(0, 0, 180), 1, 1, 1).SetEase(Ease.Linear);
        Destroy(coin, 2);


        if (col.tag == "Tag1")
        {
            // Destroy takes effect at the end of the frame, so the rest of this method still runs.
            Destroy(gameObject);

            GameObject player = Instantiate(FindObjectOfType<jellyscript>().Playerinst[
                GameManager.Instance.JelloSpriteInt]);
            FindObjectOfType<jellyscript>().Player.Add(player);
        }
        // These checks read the count before this coin lands, since the increment comes a second
        // later in CoinDone. For example, at 999 no lock opens here; CoinDone makes it 1000, and
        // the lock opens on the next trigger.
        if (LevelNumber >= 1000)
        {
            FindObjectOfType<jellyscript>().Scenebuttons[1].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock1"));
        }
        if (LevelNumber >= 2000)
        {
            FindObjectOfType<jellyscript>().Scenebuttons[2].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock2"));
        }
        if (LevelNumber >= 3000)
        {
            FindObjectOfType<jellyscript>().Scenebuttons[3].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock3"));
        }
        if (LevelNumber >= 4000)
        {
            FindObjectOfType<jellyscript>().Scenebuttons[4].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock4"));
        }
        if (LevelNumber >= 5000)
        {
            FindObjectOfType<jellyscript>().Scenebuttons[5].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock5"));
        }
    }

    void CoinDone()
    {
        LevelNumber++;
        GameObject.Find("CoinSound").GetComponent<AudioSource>().Play();
        CoinsText.text = "Coin=" + LevelNumber;
    }

    void Update()
    {
    }
}

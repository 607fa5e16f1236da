/*
 * The scene takes its backdrop and player appearance from GameManager. Start activates the chosen
 * player and the backdrop indexed by CoinVal, with snow only for backdrop 6. PanelEnab opens a
 * selection panel, scrolls it, unlocks backdrop buttons at every 1000 of FridgeCollide's
 * LevelNumber and hides the players. CrossButton shows the players again and reloads the scene.
 * PanelBtn stores the picked backdrop in CoinVal and shows only that backdrop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jellyscript : MonoBehaviour
{
    public GameObject[] Scenebuttons;
    public List<GameObject> Player;
    public GameObject[] Playerinst;
    public GameObject PlayerPanel;
    public GameObject[] Scenessss;
    public GameObject Snowww;
    int a = 2000;
    int X;
    public GameObject[] AllpLayers;
    // Use this for initialization
    void Start()
    {
        // JelloSpriteInt must be a valid index into AllpLayers. The chosen object replaces
        // Player[0], so Player needs at least one entry; PanelEnab and CrossButton then hide and
        // show it.
        AllpLayers[GameManager.Instance.JelloSpriteInt].SetActive(true);
        Player[0] = AllpLayers[GameManager.Instance.JelloSpriteInt].gameObject;
        // The coin label shows FridgeCollide's LevelNumber, so a FridgeCollide must be present in
        // the scene.
        FindObjectOfType<FridgeCollide>().CoinsText.text = "Coin=" + FindObjectOfType<FridgeCollide>().LevelNumber;
        // Scenessss needs at least seven entries, because PanelBtn reaches index 6; CoinVal
        // chooses which one is shown.
        Scenessss[GameManager.Instance.CoinVal].SetActive(true);
        if (GameManager.Instance.CoinVal == 6)
        {
            Snowww.SetActive(true);
        }
        else
        {
            Snowww.SetActive(false);
        }
        ElneRexAds.Hide_Banner();
    }
    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);
        print("L");
        // With duration 2 the scroll runs for about two seconds on both axes, from startPosition
        // to endPosition.
        for (float t = 0; t < 1;)
        {
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;
        }
    }
    public void Reply()
    {
        Application.LoadLevel(15);
    }
    /// <summary>
    /// Home loads a scene by name rather than by build index.
    /// </summary>
    public void Home()
    {
        Application.LoadLevel("1.Selection");
    }
    public void PanelEnab()
    {
        Debug.Log("Enab");
        X = Player.Count;
        PlayerPanel.SetActive(true);
        StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 1, 0, 2));

        // The thresholds unlock cumulatively: a LevelNumber of 2500 passes the 1000 and 2000
        // checks, enables buttons 1 and 2, and destroys Lock1 and Lock2. Button 0 stays as it is
        // set in the scene.
        if (FindObjectOfType<FridgeCollide>().LevelNumber >= 1000)
        {
            Debug.Log("" + FindObjectOfType<FridgeCollide>().LevelNumber);
            Scenebuttons[1].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock1"));
        }
        if (FindObjectOfType<FridgeCollide>().LevelNumber >= 2000)
        {
            Scenebuttons[2].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock2"));
        }
        if (FindObjectOfType<FridgeCollide>().LevelNumber >= 3000)
        {
            Scenebuttons[3].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock3"));
        }
        if (FindObjectOfType<FridgeCollide>().LevelNumber >= 4000)
        {
            Scenebuttons[4].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock4"));
        }
        if (FindObjectOfType<FridgeCollide>().LevelNumber >= 5000)
        {
            Scenebuttons[5].GetComponent<Button>().enabled = true;
            Destroy(GameObject.Find("Lock5"));
        }
        // All players stay hidden while the panel is open; CrossButton turns them back on.
        for (int b = 0; b < Player.Count; b++)
        {
            Player[b].gameObject.SetActive(false);
        }
    }
    public void CrossButton()
    {
        X = Player.Count;
        for (int b = 0; b < Player.Count; b++)
        {
            Player[b].gameObject.SetActive(true);
        }
        PlayerPanel.SetActive(false);
        // Reloading rebuilds the scene, so Start applies the backdrop and player from GameManager
        // again.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void PanelBtn(int Select)
    {
        // The choice is stored in GameManager, which Start reads to pick the backdrop.
        GameManager.Instance.CoinVal = Select;
        // Snow is switched off for every choice and switched back on only in case 6.
        Snowww.SetActive(false);
        // Each case turns on only Scenessss[Select] and turns off the other six. Any other value
        // changes only CoinVal and the snow.
        switch (Select)
        {
            case 0:
                Scenessss[0].SetActive(true);
                Scenessss[1].SetActive(false);
                Scenessss[2].SetActive(false);
                Scenessss[3].SetActive(false);
                Scenessss[4].SetActive(false);
                Scenessss[5].SetActive(false);
                Scenessss[6].SetActive(false);
                break;
            case 1:
                Scenessss[0].SetActive(false);
                Scenessss[1].SetActive(true);
                Scenessss[2].SetActive(false);
                Scenessss[3].SetActive(false);
                Scenessss[4].SetActive(false);
                Scenessss[5].SetActive(false);
                Scenessss[6].SetActive(false);
                break;
            case 2:
                Scenessss[0].SetActive(false);
                Scenessss[1].SetActive(false);
                Scenessss[2].SetActive(true);
                Scenessss[3].SetActive(false);
                Scenessss[4].SetActive(false);
                Scenessss[5].SetActive(false);
                Scenessss[6].SetActive(false);
                break;
            case 3:
                Scenessss[0].SetActive(false);
                Scenessss[1].SetActive(false);
                Scenessss[2].SetActive(false);
                Scenessss[3].SetActive(true);
                Scenessss[4].SetActive(false);
                Scenessss[5].SetActive(false);
                Scenessss[6].SetActive(false);
                break;
            case 4:
                Scenessss[0].SetActive(false);
                Scenessss[1].SetActive(false);
                Scenessss[2].SetActive(false);
                Scenessss[3].SetActive(false);
                Scenessss[4].SetActive(true);
                Scenessss[5].SetActive(false);

                Scenessss[6].SetActive(false);
                break;
            case 5:
                Scenessss[0].SetActive(false);
                Scenessss[1].SetActive(false);
                Scenessss[2].SetActive(false);
                Scenessss[3].SetActive(false);
                Scenessss[4].SetActive(false);
                Scenessss[5].SetActive(true);

                Scenessss[6].SetActive(false);
                break;
            case 6:
                Scenessss[0].SetActive(false);
                Scenessss[1].SetActive(false);
                Scenessss[2].SetActive(false);
                Scenessss[3].SetActive(false);
                Scenessss[4].SetActive(false);
                Scenessss[5].SetActive(false);
                Scenessss[6].SetActive(true);
                Snowww.SetActive(true);
                break;
            default:

                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}

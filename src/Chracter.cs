/*
 * Handles a ball hitting this character in the football scene. On contact with a "Tag1" object it
 * plays the fail sound, stops the ball and turns off the Pool and Cage colliders. It takes a goal
 * off FootballScene.FootballInt, never going below 0, and updates the goal text. Instnew then
 * waits 1 s, sets Footbalhit and asks FootballScene for a new ball.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class Chracter : MonoBehaviour {



	// Use this for initialization
	public  void Start () {
	
	}


	void OnCollisionEnter( Collision Col )
	{

        if(Col.gameObject.tag == "Tag1")
        {

                // The isPlaying check stops repeated hits from restarting the sound.
                if (!GameObject.Find("Fail").GetComponent<AudioSource>().isPlaying)
                {

                    GameObject.Find("Fail").GetComponent<AudioSource>().Play();

                }
            Col.gameObject.GetComponent<DOTweenAnimation>().DOPause();
            GameObject.Find("Pool1").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Pool2").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Pool3").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Cage").GetComponent<BoxCollider>().enabled = false;
            FindObjectOfType<Chracter>().Start();
            // The ball is destroyed after 1 s, the same delay Instnew waits before the next ball.
            Destroy(Col.gameObject, 1f);

            if (FindObjectOfType<FootballScene>().FootballInt > 0)
            {

                FindObjectOfType<FootballScene>().FootballInt--;
               
            }
            FindObjectOfType<FootballScene>().GoalText.text = "Goal= " + FindObjectOfType<FootballScene>().FootballInt;

           StartCoroutine(Instnew());

		}
	}

   IEnumerator Instnew()
    {
        DOTween.Play(GameObject.Find("meter-niddle (1)"));
        yield return new WaitForSeconds(1f);
        GameManager.Instance.Footbalhit = true;
        FindObjectOfType<FootballScene>().NewFootBall();
        GameObject.Find("char").GetComponent<DOTweenAnimation>().DOPause();
       
    }

	// Update is called once per frame
	void Update () {
	
	}
}

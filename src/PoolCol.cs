/*
 * On a collision with a "Tag1" ball, counts a goal on FootballScene and updates its text. It plays
 * "Crowd" if idle and removes the ball, then after one second asks FootballScene for a new ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PoolCol : MonoBehaviour
{
	void Start()
	{

	}
	void OnCollisionEnter(Collision Col)
	{
		if(Col.gameObject.tag == "Tag1")
		{
			Col.gameObject.GetComponent<DOTweenAnimation>().DOPause();
			// The isPlaying check keeps quick goals from restarting the cheer.
			if (!GameObject.Find ("Crowd").GetComponent<AudioSource> ().isPlaying) {
				GameObject.Find ("Crowd").GetComponent<AudioSource> ().Play ();
			}
			FindObjectOfType<FootballScene>().FootballInt++;	
			// Example: after the third goal, FootballInt is 3 and the label reads "Goal= 3".
			FindObjectOfType<FootballScene>().GoalText.text = "Goal= "+ FindObjectOfType<FootballScene>().FootballInt;
			FindObjectOfType<Chracter>().Start();
			Destroy(Col.gameObject,0.5f);
			StartCoroutine(Instnew());
			// All three pools and the cage lose their colliders, so the ball cannot score again
			// before it is destroyed 0.5 s later.
			GameObject.Find("Pool1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Pool2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Pool3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Cage").GetComponent<BoxCollider>().enabled = false;

		}
	}

	IEnumerator Instnew()
	{
		// Plays the tweens on the meter needle, then after 1 s sets Footbalhit and requests a new
		// ball.
		DOTween.Play(GameObject.Find("meter-niddle (1)"));

		yield return new WaitForSeconds(1f);
		GameManager.Instance.Footbalhit = true;
		FindObjectOfType<FootballScene>().NewFootBall();
		GameObject.Find("char").GetComponent<DOTweenAnimation>().DOPause();
	}

	// Update is called once per frame
	void Update()
	{
	
	}
}

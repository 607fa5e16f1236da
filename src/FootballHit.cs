/*
 * Kicks the football once each time GameManager.Instance.Footbalhit is set. On a Fire1 press it
 * clears the flag, plays the kick sound and enables the goal colliders. It also starts the
 * character and container animations, turns the rigidbody dynamic and pushes it with an impulse
 * aimed by the meter needle's x position. The needle's tween is paused so the reading stays frozen
 * after the kick.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class FootballHit : MonoBehaviour {

	
	void Start () {
	}

	// Update is called once per frame
	void Update () {

        if (Input.GetButtonDown("Fire1"))
        {
            if (GameManager.Instance.Footbalhit == true)
            {
                // The flag is cleared first, so further presses do nothing until it is set again.
                GameManager.Instance.Footbalhit = false;

                GameObject.Find("Kick").GetComponent<AudioSource>().Play();

                GameObject.Find("Pool1").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("Pool2").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("Pool3").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("Cage").GetComponent<BoxCollider>().enabled = true;


                GameObject.Find("char").GetComponent<DOTweenAnimation>().DOPlay();

                GetComponent<Rigidbody>().isKinematic = false;
                // With the needle at x = 0.5 the sideways force is 4; the int overload of
                // Random.Range gives a lift of 9 to 12, and the forward push is always -30.
                GetComponent<Rigidbody>().AddForce(new Vector3(GameObject.Find("meter-niddle (1)").transform.position.x * 8, UnityEngine.Random.Range(9, 13), -30), ForceMode.Impulse);
                DOTween.Pause(GameObject.Find("meter-niddle (1)"));
                GameObject.Find("Footballcontain").transform.GetChild(0).gameObject.GetComponent<DOTweenAnimation>().DOPlay();
            }
        }
	}
}

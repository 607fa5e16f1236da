/*
 * Makes this object one of four toggle buttons, picked by tag U0 to U3. Each plays one of the OS,
 * LS, RS and TS sounds and lights a matching B0 to B3 sprite. Starting a sound stops the other
 * three and hides their sprites; tapping the same button again stops it. Each tag has its own tap
 * counter, and every tap turns BGS down.
 */
using UnityEngine;

public class OceanSound : MonoBehaviour
{
	/// <summary>
	/// A to D count taps for tags U0 to U3: 1 means this tap starts the sound, 2 means stop it and
	/// reset to 0.
	/// </summary>
	private int A;
	private int B;
	private int C;
	private int D;
	void Start()
	{
		
	}
	bool AA;
	bool BB;
	bool CC;
	bool DD;
	private int E;
	void OnMouseDown()
	{
		E++;
		if(transform.tag == "U0")
		{
			// Another button's sound stops this one, so a silent sound starts again on the next tap.
			if (!GameObject.Find("OS").GetComponent<AudioSource>().isPlaying) A = 0;
			// Trace: first tap makes A 1 and plays OS; a second tap while OS plays makes A 2,
			// stops it and resets A to 0.
			A++;
			if(A == 1)
			{
				GameObject.Find("OS").GetComponent<AudioSource>().Play();
				GameObject.Find("TS").GetComponent<AudioSource>().Stop();
				GameObject.Find("LS").GetComponent<AudioSource>().Stop();
				GameObject.Find("RS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B0").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
			}

			if(A == 2)
			{
				GameObject.Find("OS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B0").GetComponent<SpriteRenderer>().enabled = false;

				A = 0;
			}
		}

		if(transform.tag == "U1")
		{
			// If LS finished or was stopped by another button, the counter restarts, so this tap
			// plays it instead of toggling it off.
			if (!GameObject.Find("LS").GetComponent<AudioSource>().isPlaying) B = 0;
			B++;
			if(B == 1)
			{

				GameObject.Find("LS").GetComponent<AudioSource>().Play();
				GameObject.Find("TS").GetComponent<AudioSource>().Stop();
				GameObject.Find("OS").GetComponent<AudioSource>().Stop();
				GameObject.Find("RS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B0").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
			}

			if(B == 2)
			{
				GameObject.Find("LS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
				B = 0;
			}
		}


		if(transform.tag == "U2")
		{
			if (!GameObject.Find("RS").GetComponent<AudioSource>().isPlaying) C = 0;
			C++;
			if(C == 1)
			{
				GameObject.Find("RS").GetComponent<AudioSource>().Play();
				GameObject.Find("TS").GetComponent<AudioSource>().Stop();
				GameObject.Find("LS").GetComponent<AudioSource>().Stop();
				GameObject.Find("OS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B0").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
			}

			if(C == 2)
			{
				GameObject.Find("RS").GetComponent<AudioSource>().Stop();

				GameObject.Find("B2").GetComponent<SpriteRenderer>().enabled = false;

				C = 0;
			}
		}


		if(transform.tag == "U3")
		{
			if (!GameObject.Find("TS").GetComponent<AudioSource>().isPlaying) D = 0;
			D++;
			// Each start hides the other three indicators, so after a start only this button's
			// sprite shows.
			if(D == 1)
			{
				GameObject.Find("TS").GetComponent<AudioSource>().Play();
				GameObject.Find("OS").GetComponent<AudioSource>().Stop();
				GameObject.Find("LS").GetComponent<AudioSource>().Stop();
				GameObject.Find("RS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B0").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("B3").GetComponent<SpriteRenderer>().enabled = true;
			}

			if(D == 2)
			{
				GameObject.Find("TS").GetComponent<AudioSource>().Stop();
				GameObject.Find("B3").GetComponent<SpriteRenderer>().enabled = false;

				D = 0;
			}
		}
		// This runs on every tap, start or stop, and nothing here raises it again, so BGS stays at
		// 0.03 after the first tap.
		GameObject.Find("BGS").GetComponent<AudioSource>().volume = 0.03f;

	}

	void Update()
	{
		
	}
}

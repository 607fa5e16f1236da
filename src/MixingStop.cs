/*
 * Holds public end-of-step handlers for several mixing and making scenes; each is called from
 * outside and acts mostly on scene objects found by name. A typical handler stops the mixing
 * object's Animator and _2dxFX_Jelly, removes or slides away the spoon or hand, plays elnerex
 * effects, and moves or enables a "next" object. GameObject.Find returns only active objects, so
 * every named object a handler uses must exist and be active when it runs. StopSign and Theeepa
 * share the counter A, and StopMakeUp reads the index that Makeupslime stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MixingStop : MonoBehaviour
{

    /// <summary>
    /// A counts calls to StopSign and Theeepa together and is reset to 0 whenever it reaches 2.
    /// </summary>
    int A;
    void Start ()
     {
		
	}

    /// <summary>
    /// Acts on the objects named "Mixing" and "Spoon" rather than on this object. Dragmix2 is
    /// removed before the spoon tweens to X 8 over one second, so the player can no longer drag it.
    /// </summary>
    public void Stopmixing ()
    {
        GameObject.Find("Mixing").GetComponent<Animator>().enabled = false;
        GameObject.Find("Mixing").GetComponent<_2dxFX_Jelly>().enabled = false;
        Destroy(GameObject.Find("Spoon").GetComponent<Dragmix2>());
        GameObject.Find("Spoon").transform.DOMoveX(8, 1);
        // "next" becomes both visible and clickable only after the renderer and the collider are
        // both enabled.
        GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("next").GetComponent<BoxCollider>().enabled = true;
        elnerex_namespace.elnerex.particles_1();
        // The audio hands over here: the "SaladS" loop pauses while "PMain" plays its sound and
        // particles.
        GameObject.Find("SaladS").GetComponent<AudioSource>().Pause();
        GameObject.Find("PMain").GetComponent<AudioSource>().Play();
        GameObject.Find("PMain").GetComponent<ParticleSystem>().Play();
    }
   /// <summary>
   /// Same as Stopmixing, except it stops this object's own animation and removes the drag from
   /// "SpoonA".
   /// </summary>
   public void ColorMixingStop ()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<_2dxFX_Jelly>().enabled = false;
        Destroy(GameObject.Find("SpoonA").GetComponent<Dragmix2>());
        GameObject.Find("SpoonA").transform.DOMoveX(8, 1);
        GameObject.Find("next").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("next").GetComponent<BoxCollider>().enabled = true;
        elnerex_namespace.elnerex.particles_1();
    }
    /// <summary>
    /// Destroys "Spoon" outright, then slides "bowl" to X 0 with a single punch scale and eases
    /// "next" to X 4.
    /// </summary>
    public void GliSpoon()
    {
        Destroy(GameObject.Find("Spoon"));
        GameObject.Find("Mixing").GetComponent<AudioSource>().Stop();
        GetComponent<Animator>().enabled = false;
        GetComponent<_2dxFX_Jelly>().enabled = false;
        GameObject.Find("bowl").transform.DOMoveX(0, 1);
        GameObject.Find("bowl").transform.DOPunchScale(new Vector2(0.1f, 0.1f), 1, 1, 2).SetEase(Ease.Linear);
        GameObject.Find("next").transform.DOMoveX(4, 1).SetEase(Ease.InOutBack);
        elnerex_namespace.elnerex.particles_1();
        elnerex_namespace.elnerex.amazing();
    }
    /// <summary>
    /// Stops with "SpoonA" and pauses "MixingSound" instead of stopping it.
    /// </summary>
    public void Halostop()
    {
        GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();
        Destroy(GameObject.Find("SpoonA"));
        GetComponent<Animator>().enabled = false;
        GetComponent<_2dxFX_Jelly>().enabled = false;
        GameObject.Find("bowl").transform.DOMoveX(0, 1);
        elnerex_namespace.elnerex.amazing();
        elnerex_namespace.elnerex.particles_1();
        GameObject.Find("next").transform.DOMoveX(4, 1).SetEase(Ease.InOutBack);
    }

    /// <summary>
    /// Hides on every second call: the first call takes A to 1 and does nothing, and the second
    /// takes A to 2, disables the Animator and SpriteRenderer, and resets A. A call to Theeepa
    /// counts toward the same pair.
    /// </summary>
    public void StopSign()
    {
        A++;

        if (A == 2)
        {
            A = 0;
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    /// <summary>
    /// Destroys the object this component sits on.
    /// </summary>
    public void RedGli()
    {
        Destroy(gameObject);
    }
    public void Theeepa()
    {
        A++;

        if (A == 2)
        {
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            A = 0;
        }
    }

    /// <summary>
    /// The target is "Ani" plus GameManager's Makeupint, so it depends on a Makeupslime handler
    /// having run first. DOPause halts that object's running tweens.
    /// </summary>
    public void StopMakeUp ()
    {

        Destroy(GameObject.Find("SpoonMakeUp"));
        GameObject.Find("MixingSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Ani" + GameManager.Instance.Makeupint).transform.DOPause();

        GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<Animator>().enabled = false;
        GameObject.Find("Ani" + GameManager.Instance.Makeupint).GetComponent<_2dxFX_Jelly>().enabled = false;

        // Integer Random.Range excludes its maximum, so this picks child 0 to 6, and "Sounds"
        // needs at least seven children with AudioSource.
        GameObject.Find("Sounds").transform.GetChild(Random.Range(0, 7)).GetComponent<AudioSource>().Play();
        elnerex_namespace.elnerex.particles_2();

        GameObject.Find("next").transform.DOMoveX(4, 1).SetEase(Ease.Linear);
    }

    public void StopBubble()
    {
        // Clears BubbleScript's A and B flags on the first BubbleScript found.
        FindObjectOfType<BubbleScript>().A = false;
        FindObjectOfType<BubbleScript>().B = false;
        // Child 3 is reparented under "GameObject" before this object is destroyed, so that child
        // survives.
        gameObject.transform.GetChild(3).gameObject.transform.parent = GameObject.Find("GameObject").transform;
        Destroy(gameObject);
        GameObject.Find("BubblePart").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Bubble").GetComponent<SpriteRenderer>().DOFade(0, 3);
        GameObject.Find("click_1").GetComponent<AudioSource>().Play();
        GameObject.Find("Btns").transform.DOMoveX(10.5f, 1).SetEase(Ease.InOutBack);
        // The coroutine runs on BubbleScript because this object is destroyed at the end of the
        // frame, which would end its own coroutines. Appreciation plays its effects half a second
        // later.
        FindObjectOfType<BubbleScript>().StartCoroutine(Appreciation());
    }
    IEnumerator Appreciation()
    {
        yield return new WaitForSeconds(0.5f);
        elnerex_namespace.elnerex.amazing();
        elnerex_namespace.elnerex.particles_3();
    }

    /// <summary>
    /// Settles "Fani" by pausing its tweens, stopping its effects and rotating it back to zero over
    /// three seconds, then slides "next1" to X 3.9.
    /// </summary>
    public void StopFloral()
    {
        Destroy(GameObject.Find("mixer-spoon"));
        GameObject.Find("Fani").transform.DOPause();

        GameObject.Find("Fani").GetComponent<Animator>().enabled = false;
        GameObject.Find("Fani").GetComponent<_2dxFX_Jelly>().enabled = false;

        GameObject.Find("Fani").GetComponent<Transform>().DORotate(new Vector3(0, 0, 0), 3, RotateMode.Fast);

        GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();

        elnerex_namespace.elnerex.very_good();
        elnerex_namespace.elnerex.particles_1();
        GameObject.Find("next1").transform.DOMoveX(3.9f, 1).SetEase(Ease.InOutBack);
    }
   /// <summary>
   /// Follows the same settling steps as StopFloral, on "mix-1" after removing "HAND".
   /// </summary>
   public void StopMagnet ()
    { 
        Destroy(GameObject.Find("HAND"));
        GameObject.Find("mix-1").transform.DOPause();

        GameObject.Find("mix-1").GetComponent<Animator>().enabled = false;
        GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = false;

        GameObject.Find("mix-1").GetComponent<Transform>().DORotate(new Vector3(0, 0, 0), 3, RotateMode.Fast);

        GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();

        GameObject.Find("next").transform.DOMoveX(3.82f, 1);
        elnerex_namespace.elnerex.very_good();
        elnerex_namespace.elnerex.particles_1();
    }
    public void GliVanish ()
    {
        // Fades the third entry of the first WateremlonMixcol's Layers to transparent over one
        // second.
        FindObjectOfType<WateremlonMixcol>().Layers[2].GetComponent<SpriteRenderer>().DOFade(0, 1);
    }

    /// <summary>
    /// Combines StopMakeUp's random sound with StopMagnet's settling of "mix-1", then jumps
    /// Items[1] to (3.19, -0.42).
    /// </summary>
    public void StopGummy ()
    {
        GameObject.Find("Sounds").transform.GetChild(Random.Range(0, 7)).GetComponent<AudioSource>().Play();
        elnerex_namespace.elnerex.particles_2();

        Destroy(GameObject.Find("HAND1"));


        GameObject.Find("mix-1").transform.DOPause();

        GameObject.Find("mix-1").GetComponent<Animator>().enabled = false;
        GameObject.Find("mix-1").GetComponent<_2dxFX_Jelly>().enabled = false;

        GameObject.Find("mix-1").GetComponent<Transform>().DORotate(new Vector3(0, 0, 0), 3, RotateMode.Fast);

        GameObject.Find("MixingSound").GetComponent<AudioSource>().Pause();

        FindObjectOfType<WateremlonMixcol>().Items[1].transform.DOJump(new Vector2(3.19f, -0.42f), 1f, 1, 0.5f).SetEase(Ease.Linear);
    }

    void Update () {
		
	}
}

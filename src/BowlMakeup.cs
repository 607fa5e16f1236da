/*
 * Runs a makeup-application sequence on a bowl trigger. Items tagged Make1, Make2 or Make3 that
 * enter it are locked in place, tweened into the bowl, and then trigger effects and surface
 * sprites chosen by GameManager.Instance.Makeupint. An item tagged Make4 that stays in the trigger
 * fades kit1 out and KitSurface in, a little each physics step, until kit1 is fully transparent.
 * Scene objects are looked up by name on each call, so those names must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

using UnityEngine;

public class BowlMakeup : MonoBehaviour
{

    /// <summary>
    /// Target alpha for the KitSurface fade. It rises by 0.01 on each Make4 stay step while kit1 is
    /// still visible, and it is never reset. Starting from a kit1 alpha of 1, kit1 loses 0.005 per
    /// step, so it reaches 0 after 200 steps, when A has reached 2.
    /// </summary>
    float A = 0;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Returning IEnumerator makes Unity run this as a coroutine, so the WaitForSeconds yields
    /// pause only this sequence. The tag checks are independent, but an object carries one tag, so
    /// only one branch runs.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {

        if (col.tag == "Make1")
        {

            // Removing Drag and disabling the collider stops the item from being dragged again or
            // firing this trigger a second time.
            Destroy(col.GetComponent<Drag>());
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.DOJump(new Vector2(-0.97f, 1.41f), 1, 1, .5f, false).SetEase(Ease.Linear);
            // The jump takes 0.5 s, so waiting 1 s lets the item land before the hand hint
            // appears.
            yield return new WaitForSeconds(1);
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;

            GameObject.Find("tool").transform.DOJump(new Vector2(3.67f, -0.28f), 1, 1, .5f, false).SetEase(Ease.Linear);
            // kit1's collider is switched on only here, after the tool has jumped away.
            GameObject.Find("kit1").GetComponent<BoxCollider>().enabled = true;
        }

        if (col.tag == "Make2")
        {
            Destroy(col.GetComponent<Drag>());
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.DOJump(new Vector2(-0.36f, 0.8f), 1, 1, .5f, false).SetEase(Ease.Linear);
            // The 0.5 s delay starts the tilt once the jump has finished.
            col.transform.DORotate(new Vector3(0, 0, 145.59f), .5f).SetEase(Ease.OutExpo).SetDelay(.5f);
            yield return new WaitForSeconds(1);
            col.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            FindObjectOfType<Makeupslime>().LipstickSurface.SetActive(true);

            // The surface and its first child get the same LipssDown entry. Makeupint must be a
            // valid index into LipssDown.
            FindObjectOfType<Makeupslime>().LipstickSurface.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<Makeupslime>().LipssDown[GameManager.Instance.Makeupint];
            FindObjectOfType<Makeupslime>().LipstickSurface.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<Makeupslime>().LipssDown[GameManager.Instance.Makeupint];

            // The item slides off to x = 8 after 0.5 s. The next 0.5 s wait fires the hit effect
            // as that slide begins.
            col.transform.DOMoveX(8, 1).SetDelay(.5f);
            yield return new WaitForSeconds(.5f);
            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
            GameObject.Find("SpoonMakeUp").transform.DOJump(new Vector2(3, -.56f), 2, 1, .5f, false).SetEase(Ease.Linear);
            // The integer Random.Range excludes its upper bound, so this picks child 0 to 6.
            // Sounds therefore needs at least seven children with an AudioSource.
            GameObject.Find("Sounds").transform.GetChild(Random.Range(0, 7)).gameObject.GetComponent<AudioSource>().Play();
        }
        if (col.tag == "Make3")
        {
            Destroy(col.GetComponent<Drag>());
            col.GetComponent<BoxCollider>().enabled = false;
            col.transform.DOJump(new Vector2(-0.36f, 0.8f), 1, 1, .5f, false).SetEase(Ease.Linear);
            col.transform.DORotate(new Vector3(0, 0, 145.59f), .5f).SetEase(Ease.OutExpo).SetDelay(.5f);
            yield return new WaitForSeconds(1);
            col.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            // The object's name is built from the index, for example Makeupint 2 gives "M2".
            GameObject.Find("M" + GameManager.Instance.Makeupint).GetComponent<ParticleSystem>().Play();
            GameObject.Find("M" + GameManager.Instance.Makeupint).GetComponent<AudioSource>().Play();
            GameObject.Find("NailSurface").GetComponent<SpriteRenderer>().DOFade(1, 3);
            GameObject.Find("NailSurface").GetComponent<SpriteRenderer>().sprite = FindObjectOfType<Makeupslime>().Nialsurface[GameManager.Instance.Makeupint];

            // The 3 s delay matches the NailSurface fade, so the item leaves only after the nail
            // has fully appeared.
            col.transform.DOMoveX(8, 1).SetDelay(3);
            yield return new WaitForSeconds(3);
            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
            GameObject.Find("SpoonMakeUp").transform.DOJump(new Vector2(3, -.56f), 2, 1, .5f, false).SetEase(Ease.Linear);

        }
    }
    /// <summary>
    /// Unity calls this on every physics step while the overlap lasts, so the per-step changes
    /// below set how fast the kit fades.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Make4")
        {
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("KitSurface").GetComponent<SpriteRenderer>().sprite = FindObjectOfType<Makeupslime>().Kitsurface[GameManager.Instance.Makeupint];
            GameObject.Find("P" + GameManager.Instance.Makeupint).GetComponent<ParticleSystem>().Play();
            // Reparenting the P object under "GameObject" detaches it from its previous parent.
            GameObject.Find("P" + GameManager.Instance.Makeupint).transform.parent = GameObject.Find("GameObject").transform;
            // Without the isPlaying check, the scratch sound would restart on every physics step.
            if (!GameObject.Find("Scratch").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("Scratch").GetComponent<AudioSource>().Play();
            }


            if (GameObject.Find("kit1").GetComponent<SpriteRenderer>().color.a > 0)
            {
                A += 0.01f;
                // The color's RGB is forced to white while alpha drops by 0.005.
                GameObject.Find("kit1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("kit1").GetComponent<SpriteRenderer>().color.a - (0.005f));
                // A new fade toward A, delayed 0.2 s, is started on every step.
                GameObject.Find("KitSurface").GetComponent<SpriteRenderer>().DOFade(A, 1).SetDelay(0.2f);
            }
            else
            {

                // Once kit1's alpha is 0 or below, the Make4 object is destroyed, which ends
                // further stay calls. The scratch sound is then paused and KitSurface is faded
                // fully in.
                Destroy(other.gameObject);
                Destroy(GameObject.Find("kit"));
                GameObject.Find("KitSurface").GetComponent<SpriteRenderer>().DOFade(1, 1);
                GameObject.Find("Scratch").GetComponent<AudioSource>().Pause();
                GameObject.Find("SpoonMakeUp").transform.DOJump(new Vector2(3, -.56f), 2, 1, .5f, false).SetEase(Ease.Linear);
                GameObject.Find("Sounds").transform.GetChild(Random.Range(0, 7)).gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}

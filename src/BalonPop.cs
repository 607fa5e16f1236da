/*
 * Runs a timed sequence when the balloon sprite is clicked. It hides and disables the balloon,
 * then reparents and animates Foot1 and Foot2, sends Mould0, Mould1 and bowl jumping, and clears
 * the toppings. Unity runs OnMouseDown as a coroutine here because it returns IEnumerator. The
 * DOTween OnComplete callbacks BalonDone and MouldJumpDone fire later, when their tweens end.
 * Every object is looked up by scene name, so each named object must exist when its step runs.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class BalonPop : MonoBehaviour
{
    // Use this for initialization
    void Start () {
		
	}
	
    private IEnumerator OnMouseDown()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        // Turning the collider off stops further mouse events, so the sequence cannot start a
        // second time.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        
        elnerex_namespace.elnerex.hit(gameObject);

        gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        // Setting parent keeps each foot's world position. It must happen before DOLocalJump,
        // because that target is local to Image (1).
        GameObject.Find("Foot1").transform.parent = GameObject.Find("Image (1)").transform;
        GameObject.Find("Foot2").transform.parent = GameObject.Find("Image (1)").transform;

        GameObject.Find("Foot1").transform.DOScale(new Vector2(1, 1), 1).SetEase(Ease.InOutBack);
        GameObject.Find("Foot2").transform.DOScale(new Vector2(1, 1), 1).SetEase(Ease.InOutBack);

        GameObject.Find("Foot1").transform.DOLocalJump(new Vector2(0.241f , -0.919f), 0.5f, 1, 0.5f).SetEase(Ease.Linear).OnComplete(BalonDone);
        GameObject.Find("Foot2").transform.DOLocalJump(new Vector2(-0.2190001f, -0.828f), 0.5f, 1, 0.5f).SetEase(Ease.Linear); ;

        Destroy(GameObject.Find("Mould0").GetComponent<MoldCol>());
        Destroy(GameObject.Find("Mould0").GetComponent<BoxCollider>());
        yield return new WaitForSeconds(1.5f);
        Destroy(GameObject.Find("Ballon"));
        // Destroy takes effect after the current frame, so childCount stays fixed during the loop
        // and indexing by a reaches every child.
        for (int a = 0; a < GameObject.Find("ToppingParent").transform.childCount; a++)
        {
            Destroy(GameObject.Find("ToppingParent").transform.GetChild(a).gameObject);
        }
        GameObject.Find("Mould0").transform.DOJump(new Vector2(-3.67f, 2.22f), 1, 1, 1).SetEase(Ease.Linear).OnComplete(MouldJumpDone); ;
        GameObject.Find("Mould0").transform.DOScale(new Vector2(0.53f, 0.53f), 2).SetEase(Ease.InOutBack);

        GameObject.Find("Mould0").transform.DORotate(new Vector3(0, 0, -83.55f), 2).SetEase(Ease.InOutBack);
        GameManager.Instance.CountRay = 0;
        GameObject.Find("Mould1").transform.DOJump(new Vector2(-0.19f, -0.69f), 1, 1, 1).SetEase(Ease.Linear);
        GameObject.Find("bowl").transform.DOJump(new Vector2(3.51f, -0.15f), 1, 1, 1).SetEase(Ease.Linear);
        yield return new WaitForSeconds(1f);
    }

    private void MouldJumpDone()
    {
        elnerex_namespace.elnerex.hit(GameObject.Find("Mould0"));

        GameObject.Find("Sounds").transform.GetChild(UnityEngine.Random.Range(0, 8)).gameObject.GetComponent<AudioSource>().Play();
    }

    private void BalonDone()
    {
        elnerex_namespace.elnerex.hit(GameObject.Find("Foot1"));
    }

    // Update is called once per frame
    void Update () {
		
	}
}

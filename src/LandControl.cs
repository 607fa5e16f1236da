/*
 * Loops a ground-scroll tween forever; GameOver kills it, which leaves the ground frozen where it
 * is.
 */
using DG.Tweening;
using UnityEngine;

public class LandControl : MonoBehaviour
{

    Sequence landSequence;
    // Use this for initialization
    void Start()
    {
        landSequence = DOTween.Sequence();
        // Slides 0.48 left over half a second, then snaps back instantly to the start x read here.
        landSequence.Append(transform.DOMoveX(transform.position.x - 0.48f, 0.5f).SetEase(Ease.Linear)).
            Append(transform.DOMoveX(transform.position.x, 0f).SetEase(Ease.Linear)).
            SetLoops(-1);
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void GameOver()
    {
        landSequence.Kill();
    }
}

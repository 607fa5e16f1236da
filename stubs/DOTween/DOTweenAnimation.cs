// Stand-in for DOTween's DOTweenAnimation component (DG.Tweening): a small working replacement, not the library's code.
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public enum DOTweenAnimationType { Move, LocalMove, Rotate, LocalRotate, Scale, Fade }
}

namespace DG.Tweening
{
    // A tween set up in the scene (the host fills these fields as the scene would). Its tween is
    // made on Start: playing when autoPlay, else paused until DOPlay.
    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType = DOTweenAnimationType.Move;
        public Vector3 endValueV3;
        public float endValueFloat;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public string id = "";
        public bool autoPlay = true;
        public bool isRelative;
        internal Tween tween;

        void Start()
        {
            if (tween != null) return;
            CreateTween();
            tween.isPlaying = autoPlay;
        }

        // isRelative adds the end value to the value the object has when the tween is made.
        internal void CreateTween()
        {
            Transform t = transform;
            Tween tw;
            switch (animationType)
            {
                case DOTweenAnimationType.LocalMove:
                    tw = t.DOLocalMove(isRelative ? t.localPosition + endValueV3 : endValueV3, duration);
                    break;
                case DOTweenAnimationType.Rotate:
                    tw = t.DORotate(isRelative ? t.rotation.eulerAngles + endValueV3 : endValueV3, duration);
                    break;
                case DOTweenAnimationType.LocalRotate:
                    tw = t.DOLocalRotateQuaternion(Quaternion.Euler(isRelative ? t.localRotation.eulerAngles + endValueV3 : endValueV3), duration);
                    break;
                case DOTweenAnimationType.Scale:
                    tw = t.DOScale(isRelative ? t.localScale + endValueV3 : endValueV3, duration);
                    break;
                case DOTweenAnimationType.Fade:
                    SpriteRenderer sr = GetComponent<SpriteRenderer>();
                    Image img = GetComponent<Image>();
                    if (sr != null) tw = sr.DOFade(isRelative ? sr.color.a + endValueFloat : endValueFloat, duration);
                    else tw = img.DOFade(isRelative ? img.color.a + endValueFloat : endValueFloat, duration);
                    break;
                default:
                    tw = t.DOMove(isRelative ? t.position + endValueV3 : endValueV3, duration);
                    break;
            }
            tween = tw.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType);
            tween.id = id;
        }

        public void DOPlay()
        {
            if (tween == null) CreateTween();
            tween.isPlaying = true;
        }

        public void DOPause()
        {
            if (tween != null) tween.isPlaying = false;
        }

        // The DOTweenAnimations of this GameObject with that id.
        public void DOPlayById(string id)
        {
            foreach (DOTweenAnimation a in gameObject.GetComponents<DOTweenAnimation>())
            {
                if (a.id == id) a.DOPlay();
            }
        }

        // Every DOTweenAnimation of the scene with that id (inactive objects only once their tween exists).
        public void DOPlayAllById(string id)
        {
            foreach (GameObject go in Host.SceneObjects)
            {
                foreach (DOTweenAnimation a in go.GetComponents<DOTweenAnimation>())
                {
                    if (a.id == id && (a.tween != null || go.activeInHierarchy)) a.DOPlay();
                }
            }
        }
    }
}

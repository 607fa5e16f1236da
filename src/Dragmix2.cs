/*
 * Drags a scene object with the mouse at a fixed cursor offset and runs a staged cooking sequence
 * keyed on the dragged object's name. Each drag frame moves the object, then tests it against the
 * renderer bounds of the object named frypan, or bowl for pan. An ingredient that enters those
 * bounds destroys its own Dragmix2 and starts DOTween moves whose OnComplete callbacks play
 * effects, grow layers and enable the next item's BoxCollider and Animator. Spoons stir while they
 * keep moving and share GameManager.Instance.Anim as a first-stir flag. Every lookup is
 * GameObject.Find by name, so each named object must exist and be active when its step runs.
 */
using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the
/// attribute makes sure a BoxCollider is present; enabling another item's BoxCollider, as the
/// unlock callbacks do, lets that item receive these events.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Dragmix2 : MonoBehaviour
{
    /// <summary>
    /// Raised last in OnMouseDown, after the offset is stored and the cursor is hidden; the null
    /// check means no subscriber is required.
    /// </summary>
    public event Action ActionDownEvent;

    /// <summary>
    /// Raised once per drag frame after all name-specific handling, including the frame on which a
    /// drop destroys this component, because Destroy only takes effect at the end of the frame.
    /// </summary>
    public event Action ActionMoveEvent;

    /// <summary>
    /// Raised last in OnMouseUp, after the released spoon's stir animation and sound have been
    /// stopped.
    /// </summary>
    public event Action ActionUpEvent;

    /// <summary>
    /// Only its z is read, as the depth given to ScreenToWorldPoint at grab time and on every drag
    /// frame; using the same depth in both places keeps the stored offset valid.
    /// </summary>
    private Vector3 screenPoint;

    /// <summary>
    /// World-space gap between the object and the cursor at grab time, added back on each drag
    /// frame so the object does not jump to put its pivot under the cursor. Example: object at (1,
    /// 0) and cursor at (0.5, 0) give an offset of (0.5, 0), so a later cursor at (2, 0) places the
    /// object at (2.5, 0).
    /// </summary>
    private Vector3 offset;

    private void OnMouseDown()
    {
        // Camera.main is the camera tagged MainCamera, and one must exist for this conversion and
        // for the one in OnMouseDrag.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Hidden for the whole drag; OnMouseUp or OnDestroy shows it again.
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    /// <summary>
    /// Runs every frame while the button stays held after a press on this collider. The three spoon
    /// branches clamp curPosition and move the object themselves. Every other name is moved
    /// unclamped by the else of the Spoon check, and then the drop checks compare that unclamped
    /// curPosition with the target's bounds.
    /// </summary>
    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Cursor position in world space at the stored depth, plus the grab offset.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Setting the position always marks the transform changed, so the spoon branches below set
        // hasChanged from whether the spoon has moved this frame.
        Vector3 was = gameObject.transform.position;
        // SpoonB stirs lastAnimation. Because SpoonB is not named Spoon, the shared else further
        // down assigns the same clamped position a second time.
        if (gameObject.transform.name == "SpoonB")
        {
            // Keeps SpoonB inside a fixed rectangle: x in [-0.84, 0.48] and y in [-0.18, 2.2].
            curPosition.x = Mathf.Clamp(curPosition.x, -0.84f, 0.48f);
            curPosition.y = Mathf.Clamp(curPosition.y, -0.18f, 2.2f);
            gameObject.transform.position = curPosition;
            gameObject.transform.hasChanged = !gameObject.transform.position.Equals(was);
            // After the clamp, x always lies inside (-2.8, 2.4) and y is at least -0.18, so only y
            // < 2 decides. At y = 1.9 the stir branch runs; at y = 2.1 it is skipped and the
            // animation stays as the last frame left it.
            if (gameObject.transform.position.x > -2.8 && gameObject.transform.position.y > -2f && gameObject.transform.position.y < 2f && gameObject.transform.position.x < 2.4)
            {
                Debug.Log("Grinder");
                // A zero-duration DOScale sets the scale to 1 through a tween, which makes
                // lastAnimation visible once the spoon is in the zone.
                GameObject.Find("lastAnimation").transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
                GameObject.Find("lastAnimation").GetComponent<Animator>().enabled = true;
                // The Animator was enabled just above on every frame in the zone. A frame with
                // movement keeps it running, and a frame without movement disables it in the else,
                // so the stir pauses whenever the held spoon pauses.
                if (gameObject.transform.hasChanged)
                {
                    // All three spoon branches read and set the same Anim flag, so only the first
                    // moving frame of any spoon does the one-time setup; later frames, and the
                    // other spoons, take the resume branch.
                    if (!GameManager.Instance.Anim)
                    {
                        if (!GameObject.Find("SpoonSound").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("SpoonSound").GetComponent<AudioSource>().Play();
                        }
                        GameObject.Find("lastAnimation").GetComponent<_2dxFX_Jelly>().enabled = true;
                        // The first stir hides the oil, water, corn, cheese, onion and potato
                        // layers by scaling each to zero at once, and lastAnimation is left
                        // showing in their place.
                        GameObject.Find("oillayer").transform.DOScale(new Vector2(0f, 0f), 0f);
                        GameObject.Find("waterlayer").transform.DOScale(new Vector2(0f, 0f), 0f);
                        GameObject.Find("CornLayer").transform.DOScale(new Vector2(0f, 0f), 0f);
                        GameObject.Find("CheeseB").transform.DOScale(new Vector2(0f, 0f), 0f);
                        GameObject.Find("OnionLayerFryPan").transform.DOScale(new Vector2(0f, 0f), 0f);
                        GameObject.Find("PotatolayerFry").transform.DOScale(new Vector2(0f, 0f), 0f);
                        GameObject.Find("lastAnimation").GetComponent<Animator>().enabled = true;
                        // SetSprite swaps SpoonB's tk2d sprite by name to Spoon1; the resume
                        // branch sets the same sprite.
                        GameObject.Find("SpoonB").GetComponent<tk2dSprite>().SetSprite("Spoon1");
                        GameManager.Instance.Anim = true;
                    }
                    else
                    {
                        // The resume branch does not hide the layers or set Anim again; it only
                        // restores the sprite and the jelly effect that OnMouseUp switched off.
                        Debug.Log("Resume");
                        GameObject.Find("SpoonB").GetComponent<tk2dSprite>().SetSprite("Spoon1");
                        GameObject.Find("lastAnimation").GetComponent<_2dxFX_Jelly>().enabled = true;
                    }
                    Debug.Log("Spoon Yes");
                    gameObject.transform.hasChanged = false;
                }
                else
                {
                    GameObject.Find("lastAnimation").GetComponent<Animator>().enabled = false;
                    Debug.Log("Spoon NO");
                }
            }
        }
        // SpoonA stirs an Animation object chosen from GameManager state while it is inside the
        // frypan bounds.
        if (gameObject.transform.name == "SpoonA")
        {
            // SpoonA's rectangle: x in [-1.58, 0.9] and y in [-2.441, 0.41].
            curPosition.x = Mathf.Clamp(curPosition.x, -1.58f, 0.9f);
            curPosition.y = Mathf.Clamp(curPosition.y, -2.441f, 0.41f);
            gameObject.transform.position = curPosition;
            gameObject.transform.hasChanged = !gameObject.transform.position.Equals(was);
            // Renderer.bounds is a world-space box, and the strict comparisons count a point
            // exactly on its edge as outside. Only x and y are compared, so depth plays no part.
            if (curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
            {
                // From this frame on, Find returns nothing for Mixing and Color. FlavDone grows
                // Color until 2.5 s, the same delay after which it slides SpoonA in, so Color is
                // finished before SpoonA can reach the pan.
                Destroy(GameObject.Find("Mixing"));
                Destroy(GameObject.Find("Color"));
                // SquishyToy forces Animation3; otherwise the name is Animation followed by
                // ColorVal, so a ColorVal of 2 gives Animation2. The same choice picks the object
                // stopped in OnMouseUp.
                if (GameManager.Instance.SquishyToy)
                {
                    GameObject.Find("Animation3").transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
                    GameObject.Find("Animation3").GetComponent<Animator>().enabled = true;
                }
                else
                {
                    GameObject.Find("Animation" + GameManager.Instance.ColorVal).transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
                    GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<Animator>().enabled = true;
                }
                // Same per-frame rule as SpoonB: movement keeps the Animator on, and a still frame
                // turns it off in the else.
                if (gameObject.transform.hasChanged)
                {
                    if (!GameManager.Instance.Anim)
                    {
                        if (GameManager.Instance.SquishyToy)
                        {
                            GameObject.Find("Animation3").GetComponent<_2dxFX_Jelly>().enabled = true;
                            GameObject.Find("Animation3").GetComponent<Animator>().enabled = true;
                        }
                        else
                        {
                            GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<_2dxFX_Jelly>().enabled = true;
                            GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<Animator>().enabled = true;
                        }
                        GameManager.Instance.Anim = true;
                    }
                    else
                    {
                        // The Animator was already enabled above on this frame, so resuming only
                        // needs the jelly effect back on.
                        if (GameManager.Instance.SquishyToy)
                        {
                            GameObject.Find("Animation3").GetComponent<_2dxFX_Jelly>().enabled = true;
                        }
                        else
                        {
                            GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<_2dxFX_Jelly>().enabled = true;
                        }
                    }
                    gameObject.transform.hasChanged = false;
                }
                else
                {
                    if (GameManager.Instance.SquishyToy)
                    {
                        GameObject.Find("Animation3").GetComponent<Animator>().enabled = false;
                    }
                    else
                    {
                        GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<Animator>().enabled = false;
                    }
                }
            }
        }
        // Spoon stirs the Mixing object inside the frypan. This if owns the else that moves every
        // other object.
        if (gameObject.transform.name == "Spoon")
        {
            // Spoon's rectangle: x in [-3.82, -1.13] and y in [-1.42, 0.95].
            curPosition.x = Mathf.Clamp(curPosition.x, -3.82f, -1.13f);
            curPosition.y = Mathf.Clamp(curPosition.y, -1.42f, 0.95f);
            gameObject.transform.position = curPosition;
            gameObject.transform.hasChanged = !gameObject.transform.position.Equals(was);
            if (curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
            {
                // The isPlaying check keeps Play from restarting the clip on every drag frame.
                if (!GameObject.Find("SaladS").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("SaladS").GetComponent<AudioSource>().Play();
                }
                GameObject.Find("Mixing").transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
                GameObject.Find("Mixing").GetComponent<Animator>().enabled = true;
                if (gameObject.transform.hasChanged)
                {
                    if (!GameManager.Instance.Anim)
                    {
                        GameObject.Find("Mixing").GetComponent<_2dxFX_Jelly>().enabled = true;
                        GameObject.Find("Mixing").GetComponent<Animator>().enabled = true;
                        // The first stir hides the first four children of frypan by scaling them
                        // to zero. frypan needs at least four children, or GetChild throws; which
                        // layers are hidden depends on their sibling order.
                        for (int i = 0; i < 4; i++)
                        {
                            GameObject.Find("frypan").transform.GetChild(i).gameObject.transform.DOScale(new Vector2(0f, 0f), 0f);
                        }
                        GameManager.Instance.Anim = true;
                    }
                    else
                    {
                        GameObject.Find("Mixing").GetComponent<_2dxFX_Jelly>().enabled = true;
                    }
                    gameObject.transform.hasChanged = false;
                }
                else
                {
                    GameObject.Find("Mixing").GetComponent<Animator>().enabled = false;
                }
            }
        }
        else
        {
            // Reached for every name except Spoon, including SpoonA and SpoonB, whose curPosition
            // is already clamped. Ingredients therefore follow the cursor with no clamp.
            transform.position = curPosition;
        }
        // An ingredient drops when its unclamped position is inside frypan's bounds. Destroying
        // this component ends further drag frames, although the rest of this frame still runs, and
        // the tweens then take over the object.
        if (gameObject.transform.name == "OilBottle" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            elnerex_namespace.elnerex.click();
            // The bottle moves to a fixed pour point and tilts 100 degrees, both over 0.5 s. Only
            // the rotate tween carries the callback, so Oil runs once the pour pose is reached.
            GameObject.Find("OilBottle").transform.DOMove(new Vector2(0.51f, 1.5f), 0.5f, false);
            GameObject.Find("OilBottle").transform.DORotate(new Vector3(0f, 0f, 100f), 0.5f).OnComplete(Oil);
        }
        if (gameObject.transform.name == "bowlOnion" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            elnerex_namespace.elnerex.click();
            // The onion and potato bowls share the pour point (-0.05, 3.13) and the 100-degree
            // tilt.
            GameObject.Find("bowlOnion").transform.DOMove(new Vector2(-0.05f, 3.13f), 0.5f, false);
            GameObject.Find("bowlOnion").transform.DORotate(new Vector3(0f, 0f, 100f), 0.5f).OnComplete(OnionTask);
        }
        if (gameObject.transform.name == "bowlPotato" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("bowlPotato").transform.DOMove(new Vector2(-0.05f, 3.13f), 0.5f, false);
            GameObject.Find("bowlPotato").transform.DORotate(new Vector3(0f, 0f, 100f), 0.5f).OnComplete(potatoTask);
        }
        // water and BakingSoda also lose their Animator before their tweens start.
        if (gameObject.transform.name == "water" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            Destroy(gameObject.GetComponent<Animator>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("water").transform.DOMove(new Vector2(-1.61f, 0.813f), 0.5f, false);
            GameObject.Find("water").transform.DORotate(new Vector3(0f, 0f, 80f), 0.5f).OnComplete(Watertask);
            // A second tween waits 0.5 s for the pour pose, then lifts y to 1.27 over 3 s with
            // InOutBack, so the lift ends at 3.5 s. Watertask runs at 0.5 s and delays its
            // slide-off by 3.5 s, so the water leaves at 4.0 s, after the lift.
            GameObject.Find("water").transform.DOMoveY(1.27f, 3f, false).SetDelay(0.5f).SetEase(Ease.InOutBack);
        }
        // watercomp enables BakingSoda's BoxCollider and Animator, and bakingcompA does the same
        // for salt, which chains the pours as water, BakingSoda, then salt.
        if (gameObject.transform.name == "BakingSoda" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            Destroy(gameObject.GetComponent<Animator>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("BakingSoda").transform.DOMove(new Vector2(-1.07f, 1.74f), 0.5f, false);
            GameObject.Find("BakingSoda").transform.DORotate(new Vector3(0f, 0f, 80f), 0.5f).OnComplete(bakingcomp);
            GameObject.Find("BakingSoda").transform.DOMoveY(1.27f, 3f, false).SetDelay(0.5f).SetEase(Ease.InOutBack);
        }
        if (gameObject.transform.name == "salt" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            Destroy(gameObject.GetComponent<Animator>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("salt").transform.DOMove(new Vector2(-2.47f, 1.24f), 0.5f, false);
            GameObject.Find("salt").transform.DORotate(new Vector3(0f, 0f, 180f), 0.5f).OnComplete(SaltTask);
        }
        if (gameObject.transform.name == "Shaving" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            Destroy(gameObject.GetComponent<Animator>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("Shaving").transform.DOMove(new Vector2(-0.81f, 0.25f), 0.5f, false);
            GameObject.Find("Shaving").transform.DORotate(new Vector3(0f, 0f, 53.69f), 0.5f).OnComplete(ShavingDone);
        }
        if (gameObject.transform.name == "paste" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            Destroy(gameObject.GetComponent<Animator>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("paste").transform.DOMove(new Vector2(-0.58f, 0.55f), 0.5f, false);
            GameObject.Find("paste").transform.DORotate(new Vector3(0f, 0f, 92f), 0.5f).OnComplete(pastedone);
        }
        if (gameObject.transform.name == "Flav" && curPosition.x > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("frypan").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("frypan").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            elnerex_namespace.elnerex.click();
            GameObject.Find("Flav").transform.DOMove(new Vector2(0.86f, 0.26f), 0.5f, false);
            GameObject.Find("Flav").transform.DORotate(new Vector3(0f, 0f, 100f), 0.5f).OnComplete(FlavDone);
        }
        // pan is the only item poured into bowl rather than frypan. PanSoup shrinks to zero while
        // BowlSoup grows to full size, both over 2 s after a 1 s delay, so the transfer runs from
        // 1 s to 3 s after the drop.
        if (gameObject.transform.name == "pan" && curPosition.x > GameObject.Find("bowl").GetComponent<Renderer>().bounds.min.x && curPosition.x < GameObject.Find("bowl").GetComponent<Renderer>().bounds.max.x && curPosition.y > GameObject.Find("bowl").GetComponent<Renderer>().bounds.min.y && curPosition.y < GameObject.Find("bowl").GetComponent<Renderer>().bounds.max.y)
        {
            Destroy(gameObject.GetComponent<Dragmix2>());
            // Here the callback sits on the move tween rather than the rotate; both last 0.5 s, so
            // PanTask runs at 0.5 s.
            GameObject.Find("pan").transform.DORotate(new Vector3(0f, 0f, 80f), 0.5f);
            GameObject.Find("pan").transform.DOMove(new Vector2(0.25f, 2.72f), 0.5f, false).OnComplete(PanTask);
            GameObject.Find("PanSoup").transform.DOScale(new Vector2(0f, 0f), 2f).SetDelay(1f);
            GameObject.Find("BowlSoup").transform.DOScale(new Vector2(1f, 1f), 2f).SetDelay(1f);
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    /// <summary>
    /// Runs when Flav's tilt ends, and both branches differ only in the particle object, M3 under
    /// SquishyToy or M followed by ColorVal. Color grows from 0.5 s to 2.5 s; at 2.5 s Flav slides
    /// off to x = 8 and SpoonA slides in to x = 2.55.
    /// </summary>
    private void FlavDone()
    {
        if (GameManager.Instance.SquishyToy)
        {
            GameObject.Find("M3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Color").transform.DOScale(new Vector2(1f, 1f), 2f).SetDelay(0.5f).SetEase(Ease.Linear);
            // Attached with OnStart, PlayEffetcs fires when the delayed tween actually begins, at
            // 2.5 s rather than at once.
            GameObject.Find("Flav").transform.DOMoveX(8f, 0.5f, false).SetDelay(2.5f).OnStart(PlayEffetcs);
            GameObject.Find("SpoonA").transform.DOMoveX(2.55f, 0.5f, false).SetDelay(2.5f).SetEase(Ease.InOutBack);
        }
        else
        {
            GameObject.Find("M" + GameManager.Instance.ColorVal).GetComponent<ParticleSystem>().Play();
            GameObject.Find("Color").transform.DOScale(new Vector2(1f, 1f), 2f).SetDelay(0.5f).SetEase(Ease.Linear);
            GameObject.Find("Flav").transform.DOMoveX(8f, 0.5f, false).SetDelay(2.5f).OnStart(PlayEffetcs);
            GameObject.Find("SpoonA").transform.DOMoveX(2.55f, 0.5f, false).SetDelay(2.5f).SetEase(Ease.InOutBack);
        }
    }

    /// <summary>
    /// Cream fades in over 3 s. At 3.5 s paste leaves and Spoon slides in to x = 1.45, and that
    /// tween's OnStart pauses Thick, so the sound plays for about 3.5 s.
    /// </summary>
    private void pastedone()
    {
        GameObject.Find("PP").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Thick").GetComponent<AudioSource>().Play();
        GameObject.Find("Cream").GetComponent<SpriteRenderer>().DOFade(1f, 3f);
        GameObject.Find("paste").transform.DOMoveX(8f, 0.5f, false).SetDelay(3.5f).OnStart(PlayEffetcs);
        GameObject.Find("Spoon").transform.DOMoveX(1.45f, 1f, false).SetDelay(3.5f).SetEase(Ease.InOutBack).OnStart(pastecomp);
    }

    private void pastecomp()
    {
        GameObject.Find("Thick").GetComponent<AudioSource>().Pause();
    }

    /// <summary>
    /// Zero-duration fades swap the Shaving sprite for Shaving1 at once, and ShavingLayer grows
    /// over 3 s. At 3.5 s Shaving slides off, and on completion at 4 s shavingcomp runs.
    /// </summary>
    private void ShavingDone()
    {
        GameObject.Find("SP").GetComponent<ParticleSystem>().Play();
        GameObject.Find("spray").GetComponent<AudioSource>().Play();
        GameObject.Find("Shaving").GetComponent<SpriteRenderer>().DOFade(0f, 0f);
        GameObject.Find("Shaving1").GetComponent<SpriteRenderer>().DOFade(1f, 0f);
        GameObject.Find("ShavingLayer").transform.DOScale(new Vector2(1f, 1f), 3f);
        GameObject.Find("Shaving").transform.DOMoveX(8f, 0.5f, false).SetDelay(3.5f).OnStart(PlayEffetcs).OnComplete(shavingcomp);
    }

    /// <summary>
    /// Enabling paste's BoxCollider lets paste receive mouse events again and restarts its
    /// Animator. The spray sound is paused only after Shaving has left.
    /// </summary>
    private void shavingcomp()
    {
        GameObject.Find("paste").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("paste").GetComponent<Animator>().enabled = true;
        GameObject.Find("spray").GetComponent<AudioSource>().Pause();
    }

    /// <summary>
    /// Shared hit effect for items leaving the scene. It punches frypan's scale by 0.1 for 0.2 s
    /// with one vibrato and 0.2 elasticity, then plays Hit_03. It is public and attached as OnStart
    /// in several callbacks.
    /// </summary>
    public void PlayEffetcs()
    {
        GameObject.Find("frypan").transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.2f, 1, 0.2f);
        elnerex_namespace.elnerex.click();
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Runs when pan reaches the bowl at 0.5 s and plays M's particles and sound. After 3 s pan
    /// slides off and Next slides in to x = 2.64; PanParticle runs when Next arrives 1 s later.
    /// </summary>
    private void PanTask()
    {
        GameObject.Find("M").GetComponent<ParticleSystem>().Play();
        GameObject.Find("M").GetComponent<AudioSource>().Play();
        GameObject.Find("pan").transform.DOMoveX(8f, 1f, false).SetDelay(3f);
        GameObject.Find("Next").transform.DOMoveX(2.64f, 1f, false).SetDelay(3f).OnComplete(PanParticle);
    }

    private void PanParticle()
    {
        GameObject.Find("TP").GetComponent<ParticleSystem>().Play();
        GameObject.Find("TP").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Hides Cheese at once and grows CheeseB to full size over 1 s. After 1 s CheeseBowl leaves
    /// with the hit effect and SpoonB slides in to x = 1.39.
    /// </summary>
    private void CheeseTask()
    {
        GameObject.Find("Dip").GetComponent<AudioSource>().Play();
        GameObject.Find("Cheese").transform.DOScale(new Vector2(0f, 0f), 0f);
        GameObject.Find("CheeseB").transform.DOScale(new Vector2(1f, 1f), 1f);
        GameObject.Find("CheeseBowl").transform.DOMoveX(8f, 1f, false).SetDelay(1f).OnStart(PlayEffetcs);
        GameObject.Find("SpoonB").transform.DOMoveX(1.39f, 0.5f, false).SetDelay(1f);
    }

    /// <summary>
    /// Runs after salt's 180-degree flip; it plays SaltPart and calls MixingScript's Namak.
    /// </summary>
    private void SaltTask()
    {
        FindObjectOfType<MixingScript>().Namak();
        GameObject.Find("SaltPart").GetComponent<ParticleSystem>().Play();
        MixingScript.Instance.Namak();
    }

    /// <summary>
    /// CornLayer grows from 0.5 s to 3.5 s while MaskB moves to (-2, 1.81) from 0.5 s to 4 s. At
    /// 3.5 s CornBowl leaves and salt slides in to x = -2.1.
    /// </summary>
    private void CornTask()
    {
        GameObject.Find("CornPart").GetComponent<ParticleSystem>().Play();
        GameObject.Find("CornPart").GetComponent<AudioSource>().Play();
        GameObject.Find("CornLayer").transform.DOScale(new Vector2(1f, 1f), 3f).SetDelay(0.5f);
        GameObject.Find("MaskB").transform.DOMove(new Vector2(-2f, 1.81f), 3.5f, false).SetDelay(0.5f);
        GameObject.Find("CornBowl").transform.DOMoveX(8f, 0.5f, false).SetDelay(3.5f).OnStart(PlayEffetcs);
        GameObject.Find("salt").transform.DOMoveX(-2.1f, 0.5f, false).SetDelay(3.5f);
    }

    /// <summary>
    /// Zero-duration fades swap water for waterA, and waterlayer grows over 3 s. watercomp runs
    /// when the slide-off completes and unlocks BakingSoda.
    /// </summary>
    private void Watertask()
    {
        GameObject.Find("M").GetComponent<ParticleSystem>().Play();
        GameObject.Find("M").GetComponent<AudioSource>().Play();
        GameObject.Find("waterA").GetComponent<SpriteRenderer>().DOFade(1f, 0f);
        GameObject.Find("water").GetComponent<SpriteRenderer>().DOFade(0f, 0f);
        GameObject.Find("waterlayer").transform.DOScale(new Vector2(1f, 1f), 3f);
        GameObject.Find("water").transform.DOMoveX(8f, 0.5f, false).SetDelay(3.5f).OnStart(PlayEffetcs).OnComplete(watercomp);
    }

    /// <summary>
    /// Same pattern as Watertask: BakingSoda is swapped for BakingSoda1 and BakingLayer grows over
    /// 3 s. bakingcompA runs when the slide-off completes.
    /// </summary>
    private void bakingcomp()
    {
        GameObject.Find("BP").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BP").GetComponent<AudioSource>().Play();
        GameObject.Find("BakingSoda").GetComponent<SpriteRenderer>().DOFade(0f, 0f);
        GameObject.Find("BakingSoda1").GetComponent<SpriteRenderer>().DOFade(1f, 0f);
        GameObject.Find("BakingLayer").transform.DOScale(new Vector2(1f, 1f), 3f);
        GameObject.Find("BakingSoda").transform.DOMoveX(8f, 0.5f, false).SetDelay(3.5f).OnStart(PlayEffetcs).OnComplete(bakingcompA);
    }

    private void bakingcompA()
    {
        GameObject.Find("salt").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("salt").GetComponent<Animator>().enabled = true;
    }

    private void watercomp()
    {
        GameObject.Find("BakingSoda").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("BakingSoda").GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Same timing as OnionTask, with PotatolayerFry and MaskA, but SpoonA enters instead of Spoon,
    /// and potatoPart plays no sound.
    /// </summary>
    private void potatoTask()
    {
        GameObject.Find("potatoPart").GetComponent<ParticleSystem>().Play();
        GameObject.Find("PotatolayerFry").transform.DOScale(new Vector2(1f, 1f), 3f).SetDelay(0.5f);
        GameObject.Find("MaskA").transform.DOMove(new Vector2(-2f, 1.81f), 3.5f, false).SetDelay(0.5f);
        GameObject.Find("bowlPotato").transform.DOMoveX(8f, 0.5f, false).SetDelay(4f).OnStart(PlayEffetcs);
        GameObject.Find("SpoonA").transform.DOMoveX(1.39f, 0.5f, false).SetDelay(4.2f);
    }

    /// <summary>
    /// The onion layer grows from 0.5 s to 3.5 s and Mask reaches (-2, 1.81) at 4 s. At 4 s the
    /// bowl leaves with the hit effect, and Spoon slides in to x = 1.39 at 4.2 s, 0.2 s later.
    /// </summary>
    private void OnionTask()
    {
        GameObject.Find("OnionPart").GetComponent<ParticleSystem>().Play();
        GameObject.Find("OnionPart").GetComponent<AudioSource>().Play();
        GameObject.Find("OnionLayerFryPan").transform.DOScale(new Vector2(1f, 1f), 3f).SetDelay(0.5f);
        GameObject.Find("Mask").transform.DOMove(new Vector2(-2f, 1.81f), 3.5f, false).SetDelay(0.5f);
        GameObject.Find("bowlOnion").transform.DOMoveX(8f, 0.5f, false).SetDelay(4f).OnStart(PlayEffetcs);
        GameObject.Find("Spoon").transform.DOMoveX(1.39f, 0.5f, false).SetDelay(4.2f);
    }

    /// <summary>
    /// oillayer grows over 3 s. At 3 s the bottle leaves with the hit effect, and at 3.5 s
    /// bowlOnion slides to x = -1.59, the onion's start point. That tween's OnStart stops M's
    /// sound.
    /// </summary>
    private void Oil()
    {
        GameObject.Find("M").GetComponent<ParticleSystem>().Play();
        GameObject.Find("M").GetComponent<AudioSource>().Play();
        GameObject.Find("oillayer").transform.DOScale(new Vector2(1f, 1f), 3f);
        GameObject.Find("OilBottle").transform.DOMoveX(8f, 0.5f, false).SetDelay(3f).OnStart(PlayEffetcs);
        GameObject.Find("bowlOnion").transform.DOMoveX(-1.59f, 0.5f, false).SetDelay(3.5f).OnStart(OilSoundStop);
    }

    private void OilSoundStop()
    {
        GameObject.Find("M").GetComponent<AudioSource>().Stop();
    }

    // A drop into the pan destroys this script mid-drag, so OnMouseUp no longer shows the cursor.
    private void OnDestroy()
    {
        Cursor.visible = true;
    }

    /// <summary>
    /// Runs for the object the press started on, as long as this component still exists. Each spoon
    /// switches off its own stir Animator, jelly effect and sound; any other name only shows the
    /// cursor and raises ActionUpEvent.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (gameObject.transform.name == "Spoon")
        {
            GameObject.Find("Mixing").GetComponent<Animator>().enabled = false;
            GameObject.Find("Mixing").GetComponent<_2dxFX_Jelly>().enabled = false;
            // Pause rather than Stop, so SaladS keeps its playback position.
            GameObject.Find("SaladS").GetComponent<AudioSource>().Pause();
        }
        if (gameObject.transform.name == "SpoonB")
        {
            GameObject.Find("lastAnimation").GetComponent<Animator>().enabled = false;
            GameObject.Find("lastAnimation").GetComponent<_2dxFX_Jelly>().enabled = false;
            GameObject.Find("SpoonSound").GetComponent<AudioSource>().Pause();
        }
        if (gameObject.transform.name == "SpoonA")
        {
            // Uses the same SquishyToy and ColorVal choice as the drag branch, so the object
            // stopped here is the one SpoonA was stirring.
            if (GameManager.Instance.SquishyToy)
            {
                GameObject.Find("Animation3").GetComponent<Animator>().enabled = false;
                GameObject.Find("Animation3").GetComponent<_2dxFX_Jelly>().enabled = false;
            }
            else
            {
                GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<Animator>().enabled = false;
                GameObject.Find("Animation" + GameManager.Instance.ColorVal).GetComponent<_2dxFX_Jelly>().enabled = false;
            }
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}

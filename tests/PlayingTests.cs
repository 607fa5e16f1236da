/*
 * Drives the play screens' scripts through the engine host and checks what they show, sound and
 * load. Each scene builder creates named objects that the assertions later find: StretchScene,
 * MagnetScene, PokeScene, BubbleScene and HandScene. Several facts reuse a builder, and
 * ButtonsLeaveThePlayScreens reuses four of them. Tests set GameManager.Instance flags before the
 * first Host.Frame, then feed touches, clicks, drags or messages frame by frame. They assert on
 * positions, sprites, alphas, sounds and counters, and end with NoErrors so any exception the host
 * recorded fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayingTests : Play
{
    /// <summary>
    /// Expected entry in the opened list when a button's choice opens the store page instead of
    /// loading a scene.
    /// </summary>
    const string Store = "https://play.google.com/store/apps/details?id=com.example.slimegame";

    /// <summary>
    /// Sprites are named name0 to name(count-1), so an assertion can read which index a script
    /// picked; for example, Arts("left", 12)[4] is named "left4".
    /// </summary>
    static Sprite[] Arts(string name, int count) { return Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray(); }
    /// <summary>
    /// Each template gets a SpriteRenderer so its clones can be faded; clones show up under the
    /// template's name plus "(Clone)", as in "dot4(Clone)".
    /// </summary>
    static GameObject[] Templates(string name, int count) { return Enumerable.Range(0, count).Select(i => { GameObject g = Host.Template(name + i); g.AddComponent<SpriteRenderer>(); return g; }).ToArray(); }
    static SpriteRenderer Renderer(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>(); }
    /// <summary>
    /// Used to check fades and hiding: 1 is fully shown, 0 is hidden.
    /// </summary>
    static float Alpha(GameObject g) { return g.GetComponent<SpriteRenderer>().color.a; }

    // Two fingers on the hands at -x and +x, moved in small steps (so each stays on its hand) through the given distances.
    static void Pull(params float[] distances)
    {
        // The first distance is where both fingers touch down, and the last is where they lift.
        // Each leg is cut into steps of at most 0.2 world units per frame, so a finger never jumps
        // off its hand's collider. Going from 1 to 4.4 takes about 17 Moved frames.
        Fingers(TouchPhase.Began, distances[0]);
        for (int k = 1; k < distances.Length; k++)
        {
            float from = distances[k - 1], to = distances[k];
            // Ceiling keeps every step at or under 0.2 units. When from equals to, steps is 0 and
            // that leg adds no Moved frame.
            int steps = (int)Math.Ceiling(Math.Abs(to - from) / 0.2f);
            // At i == steps the position reaches `to`, so the next leg starts where this one
            // ended.
            for (int i = 1; i <= steps; i++) Fingers(TouchPhase.Moved, from + (to - from) * i / steps);
        }
        Fingers(TouchPhase.Ended, distances[distances.Length - 1]);
    }

    static void Fingers(TouchPhase phase, float x)
    {
        // The two touches sit at -x and +x on the row y = -1, which is the hands' row in
        // StretchScene. World points go through Host.ScreenOf because touches are in screen
        // coordinates.
        Host.SetTouches(new Touch { phase = phase, position = Host.ScreenOf(new Vector3(-x, -1)) }, new Touch { phase = phase, position = Host.ScreenOf(new Vector3(x, -1)) });
        Host.Frame();
        // Clearing the touches after the frame keeps a touch from lingering into frames that later
        // steps run.
        Host.SetTouches();
    }

    /// <summary>
    /// Builds the stretch screen. There are 12 left and 12 right slime frames and 3 extra frames
    /// per side. The melon halves start inactive. MBMix1 and MBMix3 are the slime halves whose
    /// sprite and scale are checked, and MBMix5 holds three hidden pieces. The two hands are box
    /// colliders at x -1 and 1 on y -1, and a hand toggle button sits at (4, 3).
    /// </summary>
    static void StretchScene()
    {
        StretchScript stretch = Obj("Game", components: typeof(StretchScript)).GetComponent<StretchScript>();
        stretch.Left = Arts("left", 12); stretch.Right = Arts("right", 12);
        stretch.MoreSlimeLeft = Arts("moreLeft", 3); stretch.MoreSlimeRight = Arts("moreRight", 3);
        stretch.WatermelonParts = new[] { Sprite("melonLeft"), Sprite("melonRight") };
        // The watermelon variant expects these halves to become active, so they must start
        // inactive.
        foreach (GameObject part in stretch.WatermelonParts) part.SetActive(false);
        Sprite("MBMix1"); Sprite("MBMix3");
        GameObject pieces = Obj("MBMix5");
        // The pieces start disabled; breaking the slime is expected to enable every one of them.
        for (int i = 0; i < 3; i++) Sprite("piece" + i, parent: pieces).GetComponent<SpriteRenderer>().enabled = false;
        GameObject left = Box("HandL1", -1, -1), right = Box("HandR2", 1, -1);
        Sprite("fingersL", -1, -1, left); Sprite("fingersR", 1, -1, right);
        DragBounds1 drag = left.AddComponent<DragBounds1>();
        drag.BoundonY = true; drag.BoundOn = new Vector3(0, -1, 0);
        // The reference points all lie on the hands' row, y = -1.
        drag.p1 = Obj("p1", 0, -1); drag.p2 = Obj("p2", -4, -1); drag.p3 = Obj("p3", 4, -1);
        Obj("Needle");
        // The bar starts empty; each counted full stretch in the tests raises it by 0.25.
        Obj("InnerBar", components: typeof(Image)).GetComponent<Image>().fillAmount = 0;
        Obj("StarParticle", components: typeof(ParticleSystem));
        iTweenPath path = Obj("path", components: typeof(iTweenPath)).GetComponent<iTweenPath>();
        path.pathName = "ParticlePath"; path.nodes = new List<Vector3> { new Vector3(0, 2), new Vector3(3, 4) };
        // Starts off to the side at x 10; the break is expected to bring it to x 4.
        Sprite("next", 10, 0);
        HanddisableScript toggle = Box("HandBtn", 4, 3).AddComponent<HanddisableScript>();
        toggle.Hands = new[] { left, right }; toggle.Handicon = Arts("handIcon", 2);
    }

    [Fact]
    public void TwoHandsStretchTheSlimeUntilItBreaks()
    {
        // With CheckHalo set, both halves are expected to show frame index 4 of their art.
        GameManager.Instance.CheckHalo = true;
        StretchScene();
        Host.Frame();
        Assert.Equal("left4", Renderer("MBMix1").sprite.name);
        Assert.Equal("right4", Renderer("MBMix3").sprite.name);
        GameObject left = GameObject.Find("HandL1"), right = GameObject.Find("HandR2");
        Image bar = GameObject.Find("InnerBar").GetComponent<Image>();

        // The fingers start on the hands at ±1 and spread to ±4.4. The hands should follow
        // exactly, the halves should scale to -1.2, the needle should reach 270 degrees, and one
        // max-power stretch should be counted.
        Pull(1, 4.4f);
        Host.Run(1);
        Assert.Equal(-4.4f, left.transform.position.x, 3);
        Assert.Equal(4.4f, right.transform.position.x, 3);
        Assert.Equal(-1.2f, GameObject.Find("MBMix3").transform.localScale.x, 3);
        Assert.Equal(-1.2f, GameObject.Find("MBMix1").transform.localScale.x, 3);
        Assert.Equal(270, GameObject.Find("Needle").transform.localEulerAngles.z, 1);
        Assert.Equal(1, GameManager.Instance.countMaxPower);
        // One count out of the four that fill the bar: 1 × 0.25.
        Assert.Equal(0.25f, bar.fillAmount, 3);

        // Easing off without going back through the arming band counts nothing.
        Pull(4.4f, 3.8f, 4.4f);
        // Dipping only to 3.8 does not re-arm the count, so it stays at 1.
        Assert.Equal(1, GameManager.Instance.countMaxPower);

        // Each pull dips to 2.4 and spreads back to 4.4, so each counts once: 1 + 3 = 4 counts,
        // and 4 × 0.25 fills the bar to 1.
        for (int i = 0; i < 3; i++) Pull(4.4f, 2.4f, 4.4f);
        Host.Run(1);
        Assert.Equal(4, GameManager.Instance.countMaxPower);
        Assert.Equal(1, bar.fillAmount, 3);
        // One star particle play per count, four in all.
        Assert.Equal(4, GameObject.Find("StarParticle").GetComponent<ParticleSystem>().plays);
        Transform pieces = GameObject.Find("MBMix5").transform;
        for (int i = 0; i < pieces.childCount; i++) Assert.True(pieces.GetChild(i).GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(4, GameObject.Find("next").transform.position.x, 3);
        // After the break the left hand sits at -2.15.
        Assert.Equal(-2.15f, left.transform.position.x, 3);

        // Once broken, further pulls neither move the hands nor add to the count.
        Pull(2.15f, 4.4f);
        Assert.Equal(-2.15f, left.transform.position.x, 3);
        Assert.Equal(2.15f, right.transform.position.x, 3);
        Assert.Equal(4, GameManager.Instance.countMaxPower);

        Vector3 handButton = new Vector3(4, 3);
        // Clicks on HandBtn cycle the hands. The first click shows icon 0 with the hands opaque.
        // The second shows icon 1 and hides both hands and their finger children. The third makes
        // them visible again.
        Host.Click(handButton);
        Assert.Equal("handIcon0", Renderer("HandBtn").sprite.name);
        Assert.Equal(1, Alpha(left));
        Host.Click(handButton);
        Assert.Equal("handIcon1", Renderer("HandBtn").sprite.name);
        Assert.Equal(0, Alpha(left));
        Assert.Equal(0, Alpha(right.transform.GetChild(0).gameObject));
        Host.Click(handButton);
        Assert.Equal(1, Alpha(right));
        NoErrors();
    }

    [Fact]
    public void ASecondVisitStretchesFromAnEmptyBar()
    {
        StretchScene();
        Host.Frame();
        Pull(1, 4.4f);
        for (int i = 0; i < 3; i++) Pull(4.4f, 2.4f, 4.4f);
        // The callback rebuilds the stretch scene when the load happens. GameManager.Instance is
        // not reset, so the checks show that the bar restarts from empty rather than from the
        // first visit's four counts.
        Host.SceneLoaded = (index, name) => StretchScene();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Stretch");
        Host.Frame();
        Host.Frame();
        Pull(1, 4.4f);
        Host.Run(1);
        Assert.Equal(0.25f, GameObject.Find("InnerBar").GetComponent<Image>().fillAmount, 3);
        // A single count after the reload must not reveal the pieces.
        Assert.False(GameObject.Find("MBMix5").transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
        NoErrors();
    }

    [Theory, InlineData(true), InlineData(false)]
    public void StretchSpritesFollowTheSlime(bool watermelon)
    {
        GameManager.Instance.WaterMelon = watermelon;
        // The two flags are set opposite each other, so each case runs exactly one of the two
        // variants.
        GameManager.Instance.HandActivityBool = !watermelon;
        // With hand activity on, this number is expected to pick index 2 of the extra-slime art.
        GameManager.Instance.HandActivityNumber = 2;
        StretchScene();
        GameObject hand = GameObject.Find("HandL1"), melon = GameObject.Find("Game").GetComponent<StretchScript>().WatermelonParts[0];
        Host.Frame();
        // The melon case expects the last frame, index 11. The hand case expects moreRight2 on
        // MBMix1 and moreLeft2 on MBMix3.
        Assert.Equal(watermelon ? "left11" : "moreRight2", Renderer("MBMix1").sprite.name);
        Assert.Equal(watermelon ? "right11" : "moreLeft2", Renderer("MBMix3").sprite.name);
        Assert.Equal(watermelon ? 0 : 1, Alpha(hand));
        Assert.Equal(watermelon ? 0 : 1, Alpha(hand.transform.GetChild(0).gameObject));
        Assert.Equal(watermelon, melon.activeSelf);
        // In the melon variant the hand button is expected to be destroyed.
        Assert.Equal(watermelon, GameObject.Find("HandBtn") == null);
        NoErrors();
    }

    [Fact]
    public void MouldStretchesTheSlimeWhileHeld()
    {
        GameObject mold = Box("Mold");
        DragBounds2 drag = mold.AddComponent<DragBounds2>();
        // The mould is bounded to the column x = 0, with its reference points at y 0 and y 2.
        drag.BoundonX = true; drag.BoundOn = new Vector3(0, 1, 0); drag.p1 = Obj("p1"); drag.p2 = Obj("p2", 0, 2);
        Sprite("MShadow");
        AudioSource stretch = Sound("stretch");
        Transform slime = Obj("SlimeLong").transform;
        Host.Frame();
        // The drag is held, not released. While held, the shadow hides, the mould tilts 45 degrees
        // and the stretch sound plays.
        Host.Drag(Vector3.zero, new Vector3(0, 1), release: false);
        Assert.False(Renderer("MShadow").enabled);
        Assert.Equal(45, mold.transform.localEulerAngles.z, 1);
        Assert.True(stretch.isPlaying);
        Assert.Equal(0.6305573f, slime.localScale.x, 4);
        Assert.Equal(0.7f, slime.localScale.y, 3);
        // Moving the held pointer higher is expected to lengthen the slime from 0.7 to 1.45 in y.
        Host.PointerMove(Host.ScreenOf(new Vector3(0, 4)));
        Host.Frame();
        Assert.Equal(1.45f, slime.localScale.y, 3);
        // Releasing stops the stretch sound.
        Host.PointerUp();
        Host.Frame();
        Assert.False(stretch.isPlaying);
        NoErrors();
    }

    /// <summary>
    /// Adds the persistent ads object and a MagnetSlime holding two slime sprites. Both magnet
    /// tests and the button test use it.
    /// </summary>
    static GameObject MagnetScene()
    {
        Ads();
        GameObject game = Obj("Game", components: typeof(MagnetSlime));
        game.GetComponent<MagnetSlime>().Slimesss = new[] { Sprite("slime1"), Sprite("slime2") };
        return game;
    }

    [Fact]
    public void MagnetHandleStretchesTheStrandAndTheSlimeTakesLines()
    {
        GameObject[] slimes = MagnetScene().GetComponent<MagnetSlime>().Slimesss;
        GameObject p1 = Obj("p1"), p2 = Obj("p2", 0, 1);
        GameObject handle = Box("Handle");
        DragBounds4 drag = handle.AddComponent<DragBounds4>();
        drag.BoundonX = true; drag.BoundOn = new Vector3(0, 1, 0); drag.p1 = p1; drag.p2 = p2;
        // Magnet1 and Magnet3 start at the same point, but only Magnet1's LookAt2D is expected to
        // turn. Magnet2 has no component and is expected to match Magnet1's angle.
        Transform magnet = Obj("Magnet1", -2, -1, components: typeof(LookAt2D)).transform, twin = Obj("Magnet2", 2, -1).transform;
        Transform narrow = Obj("Magnet3", -2, -1, components: typeof(LookAt2D1)).transform;
        Transform strand = Obj("SlimeLong").transform;
        Box("slime-on-table", 0, -3);
        AudioSource boing = Sound("Boing");
        // The clip lasts 0.3 s, so a later Run(0.6f) outlasts a single play. If the source is
        // silent after it, the sound was not restarted each frame.
        boing.clip = new AudioClip("boing", 0.3f);
        Sound("stretch"); Sound("SLIME");
        Obj("Line", components: typeof(DrawLine2D));
        Host.Frame();
        LineRenderer line = GameObject.Find("Line").GetComponent<LineRenderer>();

        // With the handle held at y 1, the magnets rotate to 315 degrees and the strand is at full
        // length with no boing yet.
        Host.Drag(Vector3.zero, new Vector3(0, 1), release: false);
        Assert.True(GameManager.Instance.Magnetrotate);
        Assert.Equal(315, magnet.eulerAngles.z, 1);
        Assert.Equal(315, twin.eulerAngles.z, 1);
        Assert.Equal(0, narrow.eulerAngles.z, 1);
        Assert.Equal(1, strand.localScale.y, 3);
        Assert.False(boing.isPlaying);
        // Moving to y 1.4 passes the break point; two frames let the script react.
        Host.PointerMove(Host.ScreenOf(new Vector3(0, 1.4f)));
        Host.Frames(2);
        Assert.True(boing.isPlaying);
        // Held above the break, the strand breaks once: the sound is not restarted each frame.
        Host.Run(0.6f);
        Assert.False(boing.isPlaying);
        Host.PointerUp();
        Host.Frame();
        // On release the handle returns to its start at the origin and Magnetrotate clears.
        Assert.Equal(Vector3.zero, handle.transform.position);
        Assert.False(GameManager.Instance.Magnetrotate);
        Host.Run(0.5f);
        // Half a second after release the strand has collapsed to zero length.
        Assert.Equal(0, strand.localScale.y, 3);
        Assert.False(boing.isPlaying);

        // Dragging across the slime on the table draws a line of 11 points that ends at the
        // pointer, x 1.
        Host.Drag(new Vector3(0, -3), new Vector3(1, -3), release: false);
        Assert.Equal(11, line.positionCount);
        Assert.Equal(1, line.positions[10].x, 3);
        Host.PointerUp();
        Host.Frame();
        // Releasing clears the line and plays the boing.
        Assert.Equal(0, line.positionCount);
        Assert.True(boing.isPlaying);
        // Going off the slime's area clears the line.
        Host.Drag(new Vector3(0, -3), new Vector3(2, -3), release: false);
        Assert.Equal(0, line.positionCount);
        Host.PointerUp();
        Host.Frame();

        // The handle of the other magnet scene also returns on release, and clears the attached slimes.
        DragBounds3 other = Box("Handle3", 2, 0).AddComponent<DragBounds3>();
        // Reuses the first handle's reference points, so both handles share the same bounds.
        other.BoundonX = true; other.BoundOn = new Vector3(0, 1, 0); other.p1 = p1; other.p2 = p2;
        Host.Frame();
        // A full drag with release; the handle is expected back at (2, 0) and both attached slimes
        // inactive.
        Host.Drag(new Vector3(2, 0), new Vector3(1, 1));
        Assert.Equal(new Vector3(2, 0), other.transform.position);
        Assert.False(slimes[0].activeSelf || slimes[1].activeSelf);
        NoErrors();
    }

    [Fact]
    public void MagnetHandle3StretchesTheStrandAndBreaksItOnce()
    {
        MagnetScene();
        Transform strand = Obj("SlimeLong").transform;
        Box("slime-on-table", 0, -3);
        AudioSource boing = Sound("Boing");
        boing.clip = new AudioClip("boing", 0.3f);
        Sound("stretch");
        DragBounds3 drag = Box("Handle").AddComponent<DragBounds3>();
        drag.BoundonX = true; drag.BoundOn = new Vector3(0, 1, 0); drag.p1 = Obj("p1"); drag.p2 = Obj("p2", 0, 2);
        Host.Frame();
        Host.Drag(Vector3.zero, new Vector3(0, 1), release: false);
        // With p2 at y 2, holding at y 1 is expected to give a strand length of 0.5.
        Assert.Equal(0.5f, strand.localScale.y, 3);
        Assert.False(boing.isPlaying);
        Host.PointerMove(Host.ScreenOf(new Vector3(0, 1.4f)));
        Host.Frames(2);
        Assert.True(boing.isPlaying);
        // 0.6 s outlasts the 0.3 s clip. Silence here means the break played once, and the strand
        // is gone.
        Host.Run(0.6f);
        Assert.False(boing.isPlaying);
        Assert.Equal(0, strand.localScale.y, 3);
        NoErrors();
    }

    /// <summary>
    /// Builds the poke screen with 13 dot templates and 13 colours, and a tk2dCamera on the main
    /// camera. Only the slime poke starts active; the melon poke starts hidden.
    /// </summary>
    static GameObject PokeScene()
    {
        Ads();
        Camera.main.gameObject.AddComponent<tk2dCamera>();
        DotsPlay dots = Obj("Game", components: typeof(DotsPlay)).GetComponent<DotsPlay>();
        dots.dots = Templates("dot", 13); dots.Colors = Arts("color", 13);
        dots.Hand = Sprite("Hand", 0, -3); dots.b_bg = Sprite("b_bg"); dots.Cam = Camera.main;
        dots.WaterMelonpoke = new[] { Sprite("slimePoke"), Sprite("melonPoke") };
        dots.WaterMelonpoke[1].SetActive(false);
        Box("Color").AddComponent<EatScript4>();
        Obj("ToppingParent");
        Sound("pok1");
        return dots.gameObject;
    }

    [Theory, InlineData(false), InlineData(true)]
    public void PokingLeavesAFadingMark(bool watermelon)
    {
        // CheckHalo selects index 4. The melon variant instead expects dot index 12 and no colour
        // sprite.
        GameManager.Instance.CheckHalo = true;
        GameManager.Instance.WaterMelon = watermelon;
        GameObject[] pokes = PokeScene().GetComponent<DotsPlay>().WaterMelonpoke;
        Transform parent = GameObject.Find("ToppingParent").transform, color = GameObject.Find("Color").transform;
        Host.Run(0.3f);
        // After 0.3 s the camera zoom is expected to be 2.
        Assert.Equal(2, Camera.main.GetComponent<tk2dCamera>().ZoomFactor, 3);
        Assert.Equal(watermelon ? null : "color4", Renderer("Color").sprite?.name);
        Assert.Equal(!watermelon, pokes[0].activeSelf);
        Assert.Equal(watermelon, pokes[1].activeSelf);

        // A single touch lasts one frame, so exactly one mark is expected.
        Host.SetTouches(new Touch { phase = TouchPhase.Began, position = Host.ScreenOf(new Vector3(0.2f, 0.1f)) });
        Host.Frame();
        Host.SetTouches();
        Assert.Equal(1, parent.childCount);
        GameObject mark = parent.GetChild(0).gameObject;
        Assert.Equal(watermelon ? "dot12(Clone)" : "dot4(Clone)", mark.name);
        // The mark is placed at the touch's world x.
        Assert.Equal(0.2f, mark.transform.position.x, 3);
        Assert.True(GameObject.Find("pok1").GetComponent<AudioSource>().isPlaying);
        Host.Run(0.25f);
        Assert.NotEqual(1, color.localScale.x, 3);
        // The colour's scale pulse is over by 2.75 s after the touch, while the mark is only
        // partly faded.
        Host.Run(2.5f);
        Assert.Equal(1, color.localScale.x, 3);
        Assert.InRange(Alpha(mark), 0.1f, 0.9f);
        Host.Run(1.5f);
        // By 4.25 s after the touch (0.25 + 2.5 + 1.5) the mark has been removed.
        Assert.Equal(0, parent.childCount);
        NoErrors();
    }

    /// <summary>
    /// Builds the bubble screen. The fill image starts at 0, and there are 9 bubble and 9 base
    /// sprites. Ani has an Animator and a MixingStop, and holds three parts and the Bubble. The
    /// other objects are a "GameObject" parent, particles, and Btns at x 14.
    /// </summary>
    static GameObject BubbleScene()
    {
        Ads();
        BubbleScript bubble = Obj("Game", components: typeof(BubbleScript)).GetComponent<BubbleScript>();
        bubble.Img = Obj("Img", components: typeof(Image));
        bubble.Img.GetComponent<Image>().fillAmount = 0;
        bubble.Bubblesss = Arts("bubble", 9); bubble.Basee = Arts("base", 9);
        Sprite("BaseFlav"); Sprite("hand"); Sprite("hand1");
        Sound("stretch"); Sound("Fail"); Sound("click_1");
        GameObject ani = Obj("Ani", components: new[] { typeof(Animator), typeof(MixingStop) });
        for (int i = 0; i < 3; i++) Sprite("part" + i, parent: ani);
        Sprite("Bubble", parent: ani);
        Obj("GameObject");
        Obj("BubblePart", components: typeof(ParticleSystem));
        Obj("Btns", 14, 0);
        return bubble.gameObject;
    }

    [Fact]
    public void HoldingBlowsTheBubbleUntilItPops()
    {
        // CheckGli selects index 8 of both the base and bubble art.
        GameManager.Instance.CheckGli = true;
        GameObject game = BubbleScene(), ani = GameObject.Find("Ani"), bubble = GameObject.Find("Bubble");
        Image fill = GameObject.Find("Img").GetComponent<Image>();
        AudioSource stretch = GameObject.Find("stretch").GetComponent<AudioSource>();
        Host.Frame();
        Assert.Equal("base8", Renderer("BaseFlav").sprite.name);
        Assert.Equal("bubble8", Renderer("Bubble").sprite.name);

        // Holding the button raises the fill by 0.0043 each frame: 60 frames give about 0.258.
        Host.Send(game, "BtnDown");
        Host.Frames(60);
        Assert.Equal(60 * 0.0043f, fill.fillAmount, 3);
        Assert.True(stretch.isPlaying);
        Assert.True(ani.GetComponent<Animator>().enabled);
        Assert.False(Renderer("hand").enabled);
        // Letting go early fails the blow.
        Host.Send(game, "Btn", 0);
        Host.Frame();
        // Failing empties the fill, stops the sound and the animation, shows both hands and hides
        // the bubble.
        Assert.Equal(0, fill.fillAmount);
        Assert.False(stretch.isPlaying || ani.GetComponent<Animator>().enabled);
        Assert.True(GameObject.Find("Fail").GetComponent<AudioSource>().isPlaying);
        Assert.True(Renderer("hand").enabled && Renderer("hand1").enabled);
        Assert.Equal(0, Alpha(bubble));

        Host.Send(game, "BtnDown");
        // After 30 frames the fill is about 0.129. Stopping the animation then keeps that fill
        // instead of failing.
        Host.Frames(30);
        Host.Send(ani, "StopBubble");
        Host.Run(1);
        Assert.Equal(30 * 0.0043f, fill.fillAmount, 3);
        // A destroyed engine object compares equal to null, which is how the removal of Ani is
        // checked.
        Assert.True(ani == null);
        // The bubble survives the removal of Ani by being moved under the object named
        // "GameObject".
        Assert.Equal("GameObject", bubble.transform.parent.name);
        Assert.True(GameObject.Find("BubblePart").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(GameObject.Find("click_1").GetComponent<AudioSource>().isPlaying);
        // The buttons are expected to slide from x 14 to 10.5.
        Assert.Equal(10.5f, GameObject.Find("Btns").transform.position.x, 3);
        Assert.Contains("amazing", GameObject.Find("elnerex").GetComponent<AudioSource>().oneShots);
        NoErrors();
    }

    /// <summary>
    /// Builds the hand screen with 12 layers and 12 print templates. The slime's collider is
    /// widened to 4 × 4 so that every tap in the test lands on it. Home is a tween with id "1" that
    /// does not auto-play and ends at y 4.
    /// </summary>
    static GameObject HandScene()
    {
        Ads();
        handScript hands = Obj("Game", components: typeof(handScript)).GetComponent<handScript>();
        hands.Layers = Arts("layer", 12); hands.handsprefab = Templates("print", 12);
        Sprite("Flav"); Sprite("hand", 0, -2.5f); Obj("Contain"); Sound("squeez"); Sprite("next", 10, 0);
        GameObject slime = Box("Slime");
        slime.GetComponent<BoxCollider>().size = new Vector3(4, 4, 1);
        slime.AddComponent<EatScript1>();
        DOTweenAnimation home = Obj("home", components: typeof(DOTweenAnimation)).GetComponent<DOTweenAnimation>();
        home.id = "1"; home.autoPlay = false; home.endValueV3 = new Vector3(0, 4, 0);
        return hands.gameObject;
    }

    [Fact]
    public void TapsStampHandPrintsUntilTheSeventh()
    {
        // FloralSlime selects index 10 of both the layers and the print templates.
        GameManager.Instance.FloralSlime = true;
        HandScene();
        Transform hand = GameObject.Find("hand").transform, contain = GameObject.Find("Contain").transform;
        Host.Frame();
        Assert.Equal("layer10", Renderer("Flav").sprite.name);

        // The first tap sends the hand to (1, 1) and stamps a print there. The second tap comes
        // while the hand is busy.
        Host.Click(new Vector3(1, 1));
        // A tap while the hand is busy does nothing.
        Host.Click(new Vector3(-1, 1));
        Host.Run(0.5f);
        Assert.Equal(1, hand.position.x, 3);
        Assert.Equal(1, hand.position.y, 3);
        Assert.Equal(1, contain.childCount);
        GameObject print = contain.GetChild(0).gameObject;
        Assert.Equal("print10(Clone)", print.name);
        Assert.Equal(1, print.transform.position.x, 3);
        Assert.True(GameObject.Find("squeez").GetComponent<AudioSource>().isPlaying);
        // Two seconds later the hand is back at y -2.5 and the first print is partly faded.
        Host.Run(2);
        Assert.Equal(-2.5f, hand.position.y, 3);
        Assert.InRange(Alpha(print), 0.3f, 0.9f);

        // Six more taps, 1.6 s apart, make seven in all. Next stays off to the side before each
        // tap, so only the seventh finishes the screen.
        for (int i = 0; i < 6; i++)
        {
            Assert.True(GameObject.Find("next").transform.position.x > 9);
            Host.Click(new Vector3(0, i * 0.2f));
            Host.Run(1.6f);
        }
        Assert.True(print == null);
        // Finishing brings next to x 3.56, plays "amazing", spawns particles and runs the home
        // tween to y 4.
        Assert.Equal(3.56f, GameObject.Find("next").transform.position.x, 3);
        Assert.Contains("amazing", GameObject.Find("elnerex").GetComponent<AudioSource>().oneShots);
        Assert.NotNull(GameObject.Find("particles_1(Clone)"));
        Assert.Equal(4, GameObject.Find("home").transform.position.y, 3);
        NoErrors();
    }

    [Fact]
    public void SquishyToySquishesOnEachClick()
    {
        Obj("Game", components: typeof(ToySquishScript));
        GameObject toy = Sprite("Toy");
        toy.AddComponent<SquishyToy>().afterQuish = Arts("squished", 2);
        Transform slime = Sprite("slime-1", 0, -2).transform;
        GameObject floor = Box("Floor", 0, -4), drop = Box("Drop", 0, -1);
        floor.AddComponent<Toycollider>();
        drop.AddComponent<Rigidbody>();
        Host.Frame();
        // Both clicks land where no collider is, and each is expected to squish.
        Host.Click(new Vector3(3, 3));
        Host.Click(new Vector3(-3, 3));
        Assert.Equal("squished0", toy.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, slime.localScale.x);
        // After the squish the slime keeps x scale 1 and flattens to 0.2 in y.
        Assert.Equal(0.2f, slime.localScale.y, 4);
        Host.Run(1.5f);
        // The falling Drop, which has a Rigidbody, is destroyed on reaching the floor within 1.5
        // s; the floor itself remains.
        Assert.True(drop == null);
        Assert.True(floor != null);
        NoErrors();
    }

    [Fact]
    public void GlowButtonTogglesTheDark()
    {
        GameObject cam = Camera.main.gameObject, black = Sprite("Black");
        FastMobileBloom bloom = cam.AddComponent<FastMobileBloom>();
        // Bloom and the black overlay start off, so the first click turns both on.
        bloom.enabled = false;
        black.SetActive(false);
        Glowbtnscript glow = Box("Bulb", 3, 3).AddComponent<Glowbtnscript>();
        glow.Bulbs = Arts("bulb", 2); glow.Black = black; glow.Cam = cam;
        Host.Frame();
        Host.Click(new Vector3(3, 3));
        Assert.True(bloom.enabled && black.activeSelf);
        Assert.Equal("bulb0", Renderer("Bulb").sprite.name);
        Host.Click(new Vector3(3, 3));
        Assert.False(bloom.enabled || black.activeSelf);
        Assert.Equal("bulb1", Renderer("Bulb").sprite.name);
        NoErrors();
    }

    [Fact]
    public void AmbientButtonsPlayOneSoundAtATime()
    {
        // Sound i goes with mark i and button Ui.
        AudioSource[] sounds = new[] { "OS", "LS", "RS", "TS" }.Select(Sound).ToArray();
        SpriteRenderer[] marks = Enumerable.Range(0, 4).Select(i => Sprite("B" + i).GetComponent<SpriteRenderer>()).ToArray();
        foreach (SpriteRenderer mark in marks) mark.enabled = false;
        AudioSource background = Sound("BGS");
        // Buttons sit at x = i * 2 - 3, which gives -3, -1, 1 and 3 on row y 3; each is tagged
        // with its own name.
        for (int i = 0; i < 4; i++) Box("U" + i, i * 2 - 3, 3, tag: "U" + i).AddComponent<OceanSound>();
        Host.Frame();
        // Clicking U0 and then U1 leaves only sound 1 and mark 1 on, and drops the background to
        // 0.03.
        Host.Click(new Vector3(-3, 3));
        Host.Click(new Vector3(-1, 3));
        Assert.True(sounds[1].isPlaying && marks[1].enabled);
        Assert.False(sounds[0].isPlaying || marks[0].enabled);
        Assert.Equal(0.03f, background.volume, 4);
        // Clicking the playing button again stops its sound and hides its mark.
        Host.Click(new Vector3(-1, 3));
        Assert.False(sounds[1].isPlaying || marks[1].enabled);
        NoErrors();
    }

    [Fact]
    public void RubberSoundsOnRelease()
    {
        AudioSource rubber = Sound("RubberSound");
        Box("Rubber").AddComponent<Rubbersound>();
        Host.Frame();
        // Pressing on the rubber is silent; the sound is expected only once the pointer is
        // released.
        Host.PointerDown(Host.ScreenOf(Vector3.zero));
        Host.Frame();
        Assert.False(rubber.isPlaying);
        Host.PointerUp();
        Host.Frame();
        Assert.True(rubber.isPlaying);
        NoErrors();
    }

    [Theory]
    [InlineData("magnet", "Btn", 1, "9")]
    [InlineData("magnet", "Btn", 2, Store)]
    [InlineData("magnet", "Btn", 3, "5")]
    [InlineData("magnet", "Escape", 0, "14")]
    [InlineData("poke", "Next", 0, "9")]
    [InlineData("poke", "Btn", 1, "1.Selection")]
    [InlineData("poke", "Btn", 2, Store)]
    [InlineData("poke", "Btn", 3, "5")]
    [InlineData("bubble", "Btn1", 1, "1.Selection")]
    [InlineData("bubble", "Btn1", 2, Store)]
    [InlineData("bubble", "Btn1", 3, "5")]
    [InlineData("hand", "N", 0, "9")]
    public void ButtonsLeaveThePlayScreens(string screen, string message, int choice, string opened)
    {
        Host.Reset(5);
        List<string> loads = Loads();
        // The target is the scene's Game object, which receives the message.
        GameObject target = screen == "magnet" ? MagnetScene() : screen == "poke" ? PokeScene() : screen == "bubble" ? BubbleScene() : HandScene();
        Host.Frame();
        // Escape is a key press; every other row sends the message with its choice argument to the
        // Game object.
        if (message == "Escape") Host.PressKey(KeyCode.Escape); else Host.Send(target, message, choice);
        Host.Frame();
        // Loaded scenes (shown as an index, or as a name when the index is negative) and opened
        // URLs are joined with commas. Each row expects exactly one entry; for example, "9" means
        // scene 9 loaded and nothing opened.
        Assert.Equal(opened, string.Join(",", loads.Concat(Host.OpenedUrls)));
        NoErrors();
    }
}

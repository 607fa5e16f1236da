/*
 * Drives several slime-making scene scripts through a simulated host and checks what each one does
 * to its scene. Each test builds sprites, boxes and components by name and wires the script's
 * public fields. It then advances frames or seconds, feeds clicks, drags and messages, and asserts
 * positions, visibility, alpha, sounds, praise clips and the scene names recorded by Loads. The
 * small static helpers at the top build the recurring kinds of object. Escape builds a separate
 * fresh scene to check what the back key loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Issue 8: the watermelon, floral, shape and unicorn slime screens.</summary>
public class FlavouredSlimeTests : Play
{
    /// <summary>
    /// Shortcut to the SpriteRenderer; the visibility, alpha, sprite-name and mask checks below all
    /// read through it.
    /// </summary>
    static SpriteRenderer Look(GameObject g) { return g.GetComponent<SpriteRenderer>(); }
    /// <summary>
    /// Sprite whose renderer starts disabled, so a later enabled check shows that the script under
    /// test turned it on.
    /// </summary>
    static GameObject Hidden(string name, float x = 0, float y = 0, GameObject parent = null) { GameObject g = Sprite(name, x, y, parent); Look(g).enabled = false; return g; }
    /// <summary>
    /// White sprite at alpha 0, so an alpha of 1 later shows that the script faded it in.
    /// </summary>
    static GameObject Faded(string name, float x = 0, float y = 0, GameObject parent = null) { GameObject g = Sprite(name, x, y, parent); Look(g).color = new Color(1, 1, 1, 0); return g; }
    /// <summary>
    /// Box with a Drag component so Host.Drag can move it; the optional tag is set where a test
    /// passes one ("Hit", "Tag1").
    /// </summary>
    static GameObject Draggable(string name, float x, float y, string tag = null) { GameObject g = Box(name, x, y, tag: tag); g.AddComponent<Drag>(); return g; }
    /// <summary>
    /// The collider is made a trigger before T is added, and the component is returned so the test
    /// can fill its public fields directly.
    /// </summary>
    static T Trigger<T>(string name, float x, float y) where T : Component { GameObject g = Box(name, x, y); g.GetComponent<BoxCollider>().isTrigger = true; return g.AddComponent<T>(); }
    /// <summary>
    /// Child placed at the parent's position carrying a ParticleSystem and AudioSource. Tests find
    /// it again by child index, so creation order matters: in the mixing test it is child 0 of each
    /// bowl, and in the floral test it is child 1 after "Rim".
    /// </summary>
    static GameObject Spout(GameObject parent) { return Obj("Spout", parent.transform.position.x, parent.transform.position.y, parent, typeof(ParticleSystem), typeof(AudioSource)); }
    /// <summary>
    /// Creates a "Sounds" parent with count AudioSource children; count 7 gives Sound0 through
    /// Sound6.
    /// </summary>
    static void Sounds(int count) { GameObject s = Obj("Sounds"); for (int i = 0; i < count; i++) Obj("Sound" + i, parent: s, components: typeof(AudioSource)); }
    /// <summary>
    /// Adds a tk2dButton aimed at target with the message name; the knife, pin and shape clicks
    /// depend on this wiring.
    /// </summary>
    static void Button(GameObject g, GameObject target, string message) { tk2dButton b = g.AddComponent<tk2dButton>(); b.targetObject = target; b.messageName = message; }
    /// <summary>
    /// Compares x and y to two decimal places only; z is not checked.
    /// </summary>
    static void At(GameObject g, float x, float y) { Assert.Equal(x, g.transform.position.x, 2); Assert.Equal(y, g.transform.position.y, 2); }
    /// <summary>
    /// Clip names played as one-shots on the "elnerex" object; tests look for "amazing", "good_job"
    /// and "nice" in it.
    /// </summary>
    static List<string> Praise() { return GameObject.Find("elnerex").GetComponent<AudioSource>().oneShots; }

    // A fresh scene of one script (the ads object first, as the first screen leaves it), with Escape pressed.
    static List<string> Escape(Action build)
    {
        // The reset comes before Loads, so the returned list only sees loads made by the scene
        // built here.
        Host.Reset();
        List<string> loads = Loads();
        Ads();
        build();
        // One frame runs first so the built scripts have started before Escape is pressed.
        Host.Frame();
        Host.PressKey(KeyCode.Escape);
        return loads;
    }

    /// <summary>
    /// The knife click sends "Cut" to WaterMelonCutting. About a second later the sound plays and
    /// Hand1 is hidden. By about six seconds the two halves and the knife are gone, and the melon
    /// and bowl have moved. "Next" then goes through LoadingScene.
    /// </summary>
    [Fact]
    public void WatermelonCutRemovesHalvesAndKnifeThenNextGoesToLoading()
    {
        List<string> loads = Loads();
        // Zeroed first, so reading 18 afterwards shows that "Next" set it.
        LoadingScene.SceneNumber = 0;
        Ads();
        GameObject cutting = Obj("Cutting", components: typeof(WaterMelonCutting));
        GameObject knife = Box("Knife", -3, 1);
        Button(knife, cutting, "Cut");
        // The cutting script gets its knife reference here; the click itself reaches it through
        // the tk2dButton.
        cutting.GetComponent<WaterMelonCutting>().Knifee = knife;
        GameObject hand1 = Sprite("Hand1"), hand = Hidden("hand"), below = Sprite("WaterMeloenBelow"), bowl = Sprite("bowl", 8, 0);
        Sprite("W1", 0, 0.5f);
        Sprite("W2", 0, -0.5f);
        Sprite("SpoonWaterMelon", 8, 1);
        AudioSource cut = Sound("CutSound");
        Host.Frame();
        Host.Click(knife.transform.position);
        Host.Run(1.1f);
        Assert.True(cut.isPlaying);
        Assert.False(Look(hand1).enabled);
        Host.Run(5);
        // Find returns null once W1 and W2 are destroyed, so these checks show the halves were
        // removed, not just hidden.
        Assert.Null(GameObject.Find("W1"));
        Assert.Null(GameObject.Find("W2"));
        // A destroyed UnityEngine.Object converts to false, so this passes once the knife has been
        // destroyed.
        Assert.False(knife);
        Assert.True(Look(hand).enabled);
        At(below, -2.41f, 0);
        At(bowl, 2.23f, -0.49f);
        Host.Send(cutting, "Next");
        Host.Frame();
        // The number is read from the static LoadingScene.SceneNumber, while the only scene loaded
        // by name is "LoadingScene".
        Assert.Equal(18, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene" }, loads);
        NoErrors();
        // A fresh cutting scene answers Escape by loading "14" by name, without going through
        // LoadingScene.
        Assert.Equal(new[] { "14" }, Escape(() => Obj("Cutting", components: typeof(WaterMelonCutting))));
        NoErrors();
    }

    /// <summary>
    /// Three bowls are dragged onto the trigger in turn. Each fills its own layer, starts its spout
    /// and hides a part. Then the held hand stirs only while the pointer stays down.
    /// </summary>
    [Fact]
    public void WatermelonMixingPoursThreeBowlsInTurnAndStirs()
    {
        List<string> loads = Loads();
        Ads();
        GameObject mixing = Obj("Mixing", components: typeof(WaterMelongMixing));
        // One faded layer per bowl; the loop checks layers[i] after dragging bowls[i].
        GameObject[] layers = { Faded("Layer0"), Faded("Layer1"), Faded("Layer2") };
        GameObject[] bowls = { Box("BowlMelon", 8, 3), Box("ChocoBowl", 10, -0.42f), Box("GliBowl", 3.19f, -2.5f) };
        foreach (GameObject b in bowls)
        {
            b.AddComponent<Drag>();
            Spout(b);
            // Part1 to Part3 follow the spout, making them children 1 to 3; GetChild(3) below is
            // Part3.
            for (int i = 1; i < 4; i++) Sprite("Part" + i, parent: b);
        }
        WateremlonMixcol mix = Trigger<WateremlonMixcol>("Bowl", 0, 0);
        mix.Layers = layers;
        // Items lists the bowls as BowlMelon, GliBowl, ChocoBowl, while the loop below drags and
        // checks them in the bowls array order.
        mix.Items = new[] { bowls[0], bowls[2], bowls[1] };
        foreach (string mask in new[] { "Mask", "Mask1", "Mask2" }) Sprite(mask);
        Sounds(7);
        GameObject next = Sprite("next", 8, 4), hand = Draggable("HAND1", -1.2f, 3);
        GameObject stir = Faded("mix-1");
        stir.AddComponent<Animator>().enabled = false;
        stir.AddComponent<_2dxFX_Jelly>().enabled = false;
        AudioSource mixSound = Sound("MixingSound");
        Host.Frame();
        Host.Run(0.6f);
        // After 0.6 s the first bowl has slid in from (8, 3) to (3.19, 0.42).
        At(bowls[0], 3.19f, 0.42f);
        for (int i = 0; i < 3; i++)
        {
            // Each bowl is dropped on the origin, where the "Bowl" trigger sits.
            Host.Drag(bowls[i].transform.position, Vector3.zero);
            Host.Run(4.5f);
            Assert.Equal(1, Look(layers[i]).color.a, 3);
            Assert.True(bowls[i].transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
            // Part3 is checked for bowls 1 and 2 only; after the first pour the check is instead
            // that ChocoBowl has moved in to (3.19, -0.42).
            if (i > 0) Assert.False(Look(bowls[i].transform.GetChild(3).gameObject).enabled);
            else At(bowls[1], 3.19f, -0.42f);
        }
        Host.Run(1);
        // After the third pour ChocoBowl is at (8, 0.81), and the next button and stirring hand
        // have moved into place.
        At(bowls[1], 8, 0.81f);
        At(next, 3.87f, 4);
        At(hand, -1.2f, -2.6f);
        // The final false keeps the pointer held after the ten drag steps, which is why PointerUp
        // is called explicitly below.
        Host.Drag(hand.transform.position, new Vector3(0, -4, 0), 10, false);
        // The hand stops at (-0.52, -3.36), not at the pointer's (0, -4).
        At(hand, -0.52f, -3.36f);
        Host.PointerMove(Host.ScreenOf(new Vector3(-0.8f, -3, 0)));
        Host.Frame();
        // While the held pointer is over (-0.8, -3), the stir animation, jelly effect and mixing
        // sound are all on.
        Assert.True(stir.GetComponent<Animator>().enabled && stir.GetComponent<_2dxFX_Jelly>().enabled && mixSound.isPlaying);
        Assert.True(Look(stir).color.a > 0);
        // Stirring fades layer 0 back to alpha 0 while the stir sprite shows.
        Assert.Equal(0, Look(layers[0]).color.a);
        Host.PointerUp();
        Host.Frame();
        // Releasing turns all three stir effects off again and sends the hand back to its start.
        Assert.False(stir.GetComponent<Animator>().enabled || stir.GetComponent<_2dxFX_Jelly>().enabled || mixSound.isPlaying);
        At(hand, -1.2f, -2.6f);
        Host.Send(mixing, "Next");
        Host.Frame();
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }

    /// <summary>
    /// Four spoon scoops fill the melon. The candy pack is torn open and yields five gummies. The
    /// melon is then carried into the oven, whose gate opens and closes, and the pin melts the
    /// gummies.
    /// </summary>
    [Fact]
    public void WatermelonGummiesMeltInTheOven()
    {
        Host.Reset(12);
        List<string> loads = Loads();
        Ads();
        GameObject gummy = Obj("Gummy", components: typeof(GummyThick));
        WaterMelonCol melon = Trigger<WaterMelonCol>("BowlWaterMelon", 0, 0);
        // Four target points for the scoops, 0.5 apart along y = 2.
        melon.PSTS = new List<Vector2> { new Vector2(-2, 2), new Vector2(-1.5f, 2), new Vector2(-1, 2), new Vector2(-0.5f, 2) };
        melon.Pack = Art("open-pack");
        // Pieces are children of the melon, B0 to B3 are free-standing, and there are five gummies
        // for four scoops.
        GameObject[] pieces = Enumerable.Range(0, 4).Select(i => Hidden("Piece" + i, parent: melon.gameObject)).ToArray();
        GameObject[] inBowl = Enumerable.Range(0, 4).Select(i => Hidden("B" + i)).ToArray();
        GameObject[] gummies = Enumerable.Range(0, 5).Select(i => Hidden("G" + i)).ToArray();
        // The spoon rests beside the candy pack: its collider is narrow, so each is pressed on its own.
        GameObject spoon = Draggable("SpoonWaterMelon", 3.26f, -0.04f);
        // A width of 0.2 puts the spoon's collider between x 3.16 and 3.26 + 0.1 = 3.36.
        spoon.GetComponent<BoxCollider>().size = new Vector3(0.2f, 1, 1);
        Hidden("Scoop", parent: spoon);
        GameObject candy = Draggable("candy-pack", 8, 0);
        Spout(candy);
        GameObject hand = Hidden("hand"), hand1 = Hidden("hand1"), next = Sprite("next", 8, 4), gate = Sprite("OvenGate", -0.45f, 3);
        Sound("click_1");
        Sounds(7);
        Ovencol oven = Trigger<Ovencol>("Oven", -8, 0);
        GameObject pin = Box("Pin", -4, 3);
        pin.GetComponent<BoxCollider>().enabled = false;
        Button(pin, gummy, "PinRotate");
        GameObject liquid = Faded("Liquid");
        ParticleSystem smoke = Obj("Smoke", components: typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        Host.Frame();
        Host.Run(0.6f);
        // After 0.6 s the candy pack has moved from x 8 to x 3.44.
        At(candy, 3.44f, 0);
        for (int i = 0; i < 4; i++)
        {
            // Each scoop drags from the spoon onto the melon at the origin. After five seconds
            // scoop i has shown piece i and B i, and the spoon is back at its start.
            Host.Drag(spoon.transform.position, melon.transform.position);
            Host.Run(5);
            Assert.True(Look(pieces[i]).enabled && Look(inBowl[i]).enabled);
            At(spoon, 3.26f, -0.04f);
        }
        Host.Run(2.5f);
        At(next, 3.87f, 4);
        // Pressing at x 3.8 misses the spoon's collider, which ends at 3.36, so this drag moves
        // the candy pack; its sprite is already "open-pack" when the drag returns.
        Host.Drag(new Vector3(3.8f, 0, 0), melon.transform.position);
        Assert.Equal("open-pack", Look(candy).sprite.name);
        Host.Run(7);
        Assert.True(gummies.All(g => Look(g).enabled));
        At(oven.gameObject, -1.85f, 0.77f);
        At(melon.gameObject, 2.89f, 0);
        Assert.True(Look(hand1).enabled);
        // The melon's WaterMelonCol has been removed by now, so this script plays no further part.
        Assert.Null(melon.GetComponent<WaterMelonCol>());
        // Just holding the pointer on the melon opens the gate to local x -5.41, and releasing
        // closes it to -0.45 again.
        Host.PointerDown(Host.ScreenOf(melon.transform.position));
        Host.Run(0.6f);
        Assert.Equal(-5.41f, gate.transform.localPosition.x, 2);
        Host.PointerUp();
        Host.Run(0.6f);
        Assert.Equal(-0.45f, gate.transform.localPosition.x, 2);
        // Dropping the melon on the oven trigger at (-8, 0) opens the gate.
        Host.Drag(melon.transform.position, oven.transform.position);
        Host.Run(1);
        // Here the check is to one decimal only.
        Assert.Equal(-5.41f, gate.transform.localPosition.x, 1);
        Host.Run(4);
        // Four seconds later the melon sits inside at scale 0.92, the gate is shut, and the pin
        // has become clickable with the hint hand showing.
        At(melon.gameObject, -2.35f, 0.42f);
        Assert.Equal(0.92f, melon.transform.localScale.x, 2);
        Assert.Equal(-0.45f, gate.transform.localPosition.x, 2);
        Assert.True(pin.GetComponent<BoxCollider>().enabled && Look(hand).enabled);
        // The click sends "PinRotate" to GummyThick. Eleven seconds later the gummies are
        // invisible, the liquid is opaque, smoke plays, and the melon has moved out to (2.84,
        // -0.5).
        Host.Click(pin.transform.position);
        Host.Run(11);
        Assert.True(gummies.All(g => Look(g).color.a == 0));
        Assert.Equal(1, Look(liquid).color.a);
        Assert.True(smoke.isPlaying);
        Assert.Contains("amazing", Praise());
        At(melon.gameObject, 2.84f, -0.5f);
        Host.Send(gummy, "Next");
        Host.Frame();
        Assert.Equal(new[] { "13" }, loads);
        NoErrors();
    }

    /// <summary>
    /// WaterMelonStretch zooms the camera it is given, and both "Next" and Escape lead to scene
    /// "9".
    /// </summary>
    [Fact]
    public void WatermelonZoomStepsInNineTimes()
    {
        List<string> loads = Loads();
        Ads();
        tk2dCamera camera = Obj("Camera1", components: typeof(tk2dCamera)).GetComponent<tk2dCamera>();
        GameObject stretch = Obj("Stretch", components: typeof(WaterMelonStretch));
        stretch.GetComponent<WaterMelonStretch>().Camera1 = camera.gameObject;
        Host.Run(1.5f);
        // By 1.5 s the tk2dCamera's ZoomFactor has reached 1.9.
        Assert.Equal(1.9f, camera.ZoomFactor, 3);
        Host.Send(stretch, "Next");
        Host.Frame();
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
        Assert.Equal(new[] { "9" }, Escape(() =>
        {
            GameObject again = Obj("Stretch", components: typeof(WaterMelonStretch));
            // The Escape scene needs its own camera, since Escape builds it after a reset.
            again.GetComponent<WaterMelonStretch>().Camera1 = Obj("Camera1", components: typeof(tk2dCamera));
        }));
        NoErrors();
    }

    /// <summary>
    /// The knife chops the board's pieces to a row of points, and eighteen clicks move them into
    /// the bowl. The bowl is then taken to the grinder, whose handle is turned to make powder.
    /// "next" and "Next1" move on to the pan and then to scene "9".
    /// </summary>
    [Fact]
    public void FloralSlimeCutsChopsGrindsAndMovesToThePan()
    {
        List<string> loads = Loads();
        Ads();
        FloralSlimeScript floral = Obj("Floral", components: typeof(FloralSlimeScript)).GetComponent<FloralSlimeScript>();
        floral.Parts = Enumerable.Range(0, 3).Select(i => { GameObject part = Host.Template("Petal" + i); part.AddComponent<SpriteRenderer>(); return part; }).ToArray();
        floral.Bgss = Art("kitchen");
        KnifeCollide board = Trigger<KnifeCollide>("Board", 0, -2);
        board.Orders = new List<int> { 1, 2, 3, 4, 5, 6 };
        // Five points at y = -1 for x = -1, -0.5, 0, 0.5, 1.
        board.PSTS = Enumerable.Range(0, 5).Select(i => new Vector2(-1 + i * 0.5f, -1)).ToList();
        // Six points at y = 3: x = -5, -3.5, -2, -0.5, 1, 2.5; piece i is checked at point i
        // below.
        board.PSTS1 = Enumerable.Range(0, 6).Select(i => new Vector2(-5 + i * 1.5f, 3)).ToList();
        GameObject[] pieces = Enumerable.Range(0, 6).Select(i => Sprite("" + i, -1 + i * 0.3f, -2)).ToArray();
        // Only piece 0 has a collider and a FloralDown, and it starts disabled; the cut is what
        // enables it.
        pieces[0].AddComponent<BoxCollider>().enabled = false;
        pieces[0].AddComponent<FloralDown>();
        GameObject knife = Draggable("Knife", -6, -2, "Hit"), hand1 = Hidden("hand1"), hand2 = Hidden("hand2");
        hand2.AddComponent<Animator>().enabled = false;
        Hidden("hand");
        Sound("CuttingS");
        Sound("ClickNew");
        GameObject bowl = Draggable("bowl", 8, -1, "Hit");
        bowl.GetComponent<BoxCollider>().enabled = false;
        Sprite("Rim", 8, -1, bowl);
        Spout(bowl);
        MachineCol machine = Trigger<MachineCol>("Machine", 9, -0.52f);
        Sprite("Level", 9, -0.52f, machine.gameObject);
        GameObject arrow = Hidden("Arrow", 3, 2), handle = Obj("handleR", 1.75f, 1, components: typeof(DragRotation));
        // This tween does not autoplay and moves up 0.5 relative to its start, so a playing tween
        // below shows that the script started it by its id "1".
        DOTweenAnimation point = arrow.AddComponent<DOTweenAnimation>();
        point.id = "1";
        point.autoPlay = false;
        point.isRelative = true;
        point.endValueV3 = new Vector3(0, 0.5f, 0);
        GameObject grip = Draggable("Hathi", 2.5f, 1);
        grip.GetComponent<BoxCollider>().enabled = false;
        ParticleSystem powder = Obj("Powder", components: new[] { typeof(ParticleSystem), typeof(AudioSource) }).GetComponent<ParticleSystem>();
        Sound("MachineSound");
        GameObject bowl1 = Sprite("Bowl1", -8, -1.82f), background = Sprite("bg"), mask2 = Sprite("Mask2");
        foreach (string name in new[] { "Mask1", "SlimePan", "Next", "Floral-powder" }) Sprite(name);
        Host.Frame();
        Host.Drag(knife.transform.position, board.transform.position);
        Host.Run(9.6f);
        // After the knife drag and 9.6 s, each piece i sits at PSTS1[i].x, y 3.
        for (int i = 0; i < 6; i++) At(pieces[i], board.PSTS1[i].x, 3);
        Assert.False(knife);
        Assert.True(pieces[0].GetComponent<BoxCollider>().enabled && Look(hand1).enabled);
        Assert.Contains("amazing", Praise());
        At(bowl, 2.97f, -1.17f);
        // i / 3 clicks each of the six points three times (0,0,0,1,1,1,...), eighteen clicks in
        // all.
        for (int i = 0; i < 18; i++) Host.Click(board.PSTS1[i / 3]);
        Assert.True(pieces.All(p => !p));
        Assert.Equal(5, floral.C);
        // The bowl had two children, Rim and Spout; the eighteen clicks leave eighteen more.
        Assert.Equal(2 + 18, bowl.transform.childCount);
        Assert.True(bowl.GetComponent<BoxCollider>().enabled && Look(hand2).enabled && hand2.GetComponent<Animator>().enabled);
        Host.Run(2.6f);
        At(bowl, -2.56f, 0);
        At(machine.gameObject, 1.75f, -0.52f);
        Host.Drag(bowl.transform.position, machine.transform.position);
        Host.Run(5.1f);
        // Child 1 is the bowl's spout, because Rim was added first.
        Assert.True(bowl.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(point.tween.isPlaying && Look(arrow).enabled && grip.GetComponent<BoxCollider>().enabled);
        // The machine's own BoxCollider has been removed once the bowl has been dropped on it.
        Assert.Null(machine.GetComponent<BoxCollider>());
        At(bowl1, -0.44f, -1.82f);
        // The grip at (2.5, 1) is pulled to (0.75, 1) and held, turning the handle at (1.75, 1) to
        // 90 degrees; powder runs only while the grip is held.
        Host.Drag(grip.transform.position, new Vector3(0.75f, 1, 0), 10, false);
        Assert.Equal(90, handle.transform.rotation.eulerAngles.z, 1);
        Assert.True(powder.isPlaying);
        Assert.False(Look(arrow).enabled);
        Host.PointerUp();
        Host.Frame();
        // On release the grip is placed at the handle's position, keeps the 90 degree turn, and
        // the powder stops.
        At(grip, 1.75f, 1);
        Assert.Equal(90, grip.transform.rotation.eulerAngles.z, 1);
        Assert.False(powder.isPlaying);
        // The lower-case "next" sets up the pan step, and "Next1" below is what loads the scene.
        Host.Send(floral.gameObject, "next");
        Host.Run(2);
        Assert.NotNull(bowl1.GetComponent<Drag>());
        // The background now shows the Bgss sprite given to the script.
        Assert.Same(floral.Bgss, Look(background).sprite);
        At(bowl1, 3.21f, 0);
        At(mask2, 3.21f, 0);
        Assert.False(machine);
        // The powder sprite is changed to show only inside the mask.
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, Look(GameObject.Find("Floral-powder")).maskInteraction);
        Host.Send(floral.gameObject, "Next1");
        Host.Frame();
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }

    /// <summary>
    /// A shape is chosen by index, and its sprites come from the three arrays at that index. A
    /// click cuts it, and the glitter bottle fills it. "Next" swaps the scene's objects for the
    /// matching player, and "bTNS" loads a scene by index.
    /// </summary>
    [Fact]
    public void ShapeSlimeIsCutGlitteredAndShown()
    {
        Host.Reset(7);
        List<string> loads = Loads();
        Ads();
        ShapesSlime shapes = Obj("Shapes", components: typeof(ShapesSlime)).GetComponent<ShapesSlime>();
        shapes.Shapesss = new[] { Art("star"), Art("heart") };
        shapes.Withoutglitter = new[] { Art("star-plain"), Art("heart-plain") };
        shapes.Withglitter = new[] { Art("star-glitter"), Art("heart-glitter") };
        shapes.Panelsss = Sprite("Panel");
        shapes.AllPlayersss = new[] { Obj("Player0"), Obj("Player1") };
        foreach (GameObject player in shapes.AllPlayersss) player.SetActive(false);
        shapes.SceneClose = Enumerable.Range(0, 5).Select(i => Obj("Close" + i)).ToArray();
        Obj("P", components: typeof(ScrollRect));
        GameObject hand = Hidden("hand"), shape = Box("Imag"), plain = Hidden("Imag1"), glitter = Faded("Imag2"), under = Sprite("Imagdown");
        Look(shape).enabled = false;
        shape.GetComponent<BoxCollider>().isTrigger = true;
        shape.AddComponent<SHAPECOL>();
        Button(shape, shapes.gameObject, "ImagCut");
        // Button, renderer and hint start off, so the first click below must do nothing.
        shape.GetComponent<tk2dButton>().enabled = false;
        GameObject bottle = Draggable("Gli", 8, 1.1f), next = Sprite("next", -8, -3);
        Spout(bottle);
        bottle.AddComponent<Animator>().enabled = false;
        Host.Frame();
        // Clicking before any shape is chosen leaves the plain image hidden.
        Host.Click(Vector3.zero);
        Host.Run(1);
        Assert.False(Look(plain).enabled);
        // Index 1 picks "heart" from Shapesss, Withoutglitter and Withglitter alike, and hides the
        // panel.
        Host.Send(shapes.gameObject, "Shape", 1);
        Assert.True(Look(shape).enabled && Look(hand).enabled && shape.GetComponent<tk2dButton>().enabled);
        Assert.Equal("heart", Look(shape).sprite.name);
        Assert.Equal("heart-plain", Look(plain).sprite.name);
        Assert.Equal("heart-glitter", Look(glitter).sprite.name);
        Assert.False(shapes.Panelsss.activeSelf);
        // Now the same click cuts: the plain heart shows, and the under image, hint and button
        // turn off.
        Host.Click(Vector3.zero);
        Host.Run(2);
        Assert.True(Look(plain).enabled);
        Assert.False(Look(under).enabled || Look(hand).enabled || shape.GetComponent<tk2dButton>().enabled);
        Assert.Contains("good_job", Praise());
        At(bottle, 3.85f, 1.1f);
        // Dropping the bottle on the shape plays its spout and animation and fades the glitter
        // image in.
        Host.Drag(bottle.transform.position, Vector3.zero);
        Host.Run(6);
        Assert.True(bottle.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying && bottle.GetComponent<Animator>().enabled);
        Assert.Equal(1, Look(glitter).color.a, 3);
        Assert.Contains("amazing", Praise());
        At(next, -4.13f, -3);
        Host.Send(shapes.gameObject, "Next");
        Host.Run(0.5f);
        // After "Next" all five SceneClose objects are inactive and only player 1, the chosen
        // index, is active.
        Assert.True(shapes.SceneClose.All(g => !g.activeSelf) && shapes.AllPlayersss[1].activeSelf && !shapes.AllPlayersss[0].activeSelf);
        Assert.Contains("nice", Praise());
        Host.Send(shapes.gameObject, "bTNS", 1);
        Host.Frame();
        NoErrors();
        // A second ShapesSlime is built without a reset; "bTNS" with 1 and then 0 gives the loads
        // "7" and "1.Selection" in that order.
        Obj("P", components: typeof(ScrollRect));
        GameObject reloaded = Obj("Shapes", components: typeof(ShapesSlime));
        Host.Send(reloaded, "bTNS", 0);
        Host.Frame();
        Assert.Equal(new[] { "7", "1.Selection" }, loads);
        NoErrors();
    }

    /// <summary>
    /// Each of four moulds is filled from the bottle. Its sprinkles are then rubbed bee by bee with
    /// a held pointer, which removes its counter object. Three balloons drop in after the moulds,
    /// and popping each puts decoration parts into their slots.
    /// </summary>
    [Fact]
    public void UnicornMouldsAreFilledSprinkledAndPoppedInOrder()
    {
        Host.Reset(20);
        List<string> loads = Loads();
        Ads();
        UnicornHorseMaking making = Obj("Making", components: typeof(UnicornHorseMaking)).GetComponent<UnicornHorseMaking>();
        Type[] fillers = { typeof(MoldCol), typeof(MoldCol1), typeof(MoldCol2), typeof(MoldCol3) };
        Type[] counters = { typeof(RayCastCount), typeof(RayCastCount1), typeof(RayCastCount2), typeof(RayCastCount3) };
        Vector2[] places = { new Vector2(-0.19f, -0.69f), new Vector2(-12, -0.69f), new Vector2(12, -4), new Vector2(-5, -2.5f) };
        // Counted before the count goes up: mould 0 and 1 start from 0, 2 and 3 from the 1 the step before leaves.
        int[] hits = { 19, 16, 25, 30 };
        // Each mould m gets its own filler type and counter type, taken from the arrays by the
        // same index.
        GameObject[] moulds = new GameObject[4], colides = new GameObject[4];
        List<GameObject>[] bees = new List<GameObject>[4];
        for (int m = 0; m < 4; m++)
        {
            // The counter objects start inactive; filling mould m is what activates colides[m].
            colides[m] = Obj(m == 0 ? "Colide" : "Colide" + m, components: counters[m]);
            colides[m].SetActive(false);
            GameObject mould = moulds[m] = Box("Mould" + m, places[m].x, places[m].y);
            mould.GetComponent<BoxCollider>().isTrigger = true;
            mould.AddComponent(fillers[m]);
            // Sprinkles is child 0 and Outline child 1 of each mould, ahead of the bees.
            GameObject sprinkles = Faded("Sprinkles", places[m].x, places[m].y, mould);
            sprinkles.AddComponent<RaycastCheck>().enabled = false;
            sprinkles.AddComponent<BoxCollider>().enabled = false;
            Faded("Outline", places[m].x, places[m].y, mould);
            // Bees form rows of six, 0.4 apart, starting 1 below and left of the mould. For mould
            // 0, bee 7 has b % 6 = 1 and b / 6 = 1, giving (-0.79, -1.29).
            bees[m] = Enumerable.Range(0, hits[m]).Select(b => Box("Bee", places[m].x - 1 + b % 6 * 0.4f, places[m].y - 1 + b / 6 * 0.4f, mould, "Bee")).ToList();
            foreach (GameObject bee in bees[m])
            {
                // At 0.3 wide, bees 0.4 apart do not overlap; each is also moved to z -1.
                bee.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
                bee.transform.position += new Vector3(0, 0, -1);
            }
        }
        making.Colideeerss = colides[0];
        making.Colide1 = colides[1];
        making.Colide2 = colides[2];
        making.Colide3 = colides[3];
        GameObject bottle = Draggable("bowl", 3.51f, -0.15f, "Tag1");
        Sprite("Cap", parent: bottle);
        Spout(bottle);
        Sprite("Drop", parent: bottle);
        GameObject[] balloons = { Box("Ballon", 5, 8), Box("Ballon1", 5, 8), Box("Ballon2", 5, 8) };
        balloons[0].AddComponent<BalonPop>();
        balloons[1].AddComponent<BalonPop1>();
        balloons[2].AddComponent<BalonPop2>();
        foreach (GameObject balloon in balloons) balloon.AddComponent<AudioSource>();
        foreach (string name in new[] { "Image", "ImageNew", "ImageNew1", "ImageNew2", "ImageNew (1)", "ImageNew (2)", "ImageNew (3)", "DPM", "hand" }) Sprite(name);
        GameObject feet = Sprite("Image (1)", -3, 3), next = Sprite("next", 8, 4), toppings = Obj("ToppingParent");
        // Range(3, 5) gives icon-bg (3) to (7) at x -1 to 3 along y 4.
        GameObject[] slots = Enumerable.Range(3, 5).Select(i => Sprite("icon-bg (" + i + ")", -4 + i, 4)).ToArray();
        GameObject[] parts = new[] { "Foot1", "Foot2", "Gli1", "Gli2", "Eye", "Ear", "Unicorn" }.Select(name => Sprite(name, 7, 4)).ToArray();
        Sounds(8);
        Host.Frame();
        for (int m = 0; m < 4; m++)
        {
            // Each fill drags the bottle onto the mould; 7.5 s later the counter is active, the
            // sprinkles can be hit, and they show fully.
            Host.Drag(bottle.transform.position, moulds[m].transform.position);
            Host.Run(7.5f);
            GameObject sprinkles = moulds[m].transform.GetChild(0).gameObject;
            Assert.True(colides[m].activeSelf && sprinkles.GetComponent<RaycastCheck>().enabled && sprinkles.GetComponent<BoxCollider>().enabled);
            Assert.Equal(1, Look(sprinkles).color.a, 3);
            // Pressing on the first bee and then moving one frame per bee covers every bee of the
            // mould with the pointer held.
            Host.PointerDown(Host.ScreenOf(bees[m][0].transform.position));
            foreach (GameObject bee in bees[m])
            {
                // The counter component must still exist at each step; it is removed only once the
                // pointer is released.
                Assert.NotNull(colides[m].GetComponent(counters[m]));
                Host.PointerMove(Host.ScreenOf(bee.transform.position));
                Host.Frame();
            }
            // Only for mould 0, at least 19 children have been added under ToppingParent by the
            // end of the rub.
            if (m == 0) Assert.True(toppings.transform.childCount >= hits[0]);
            Host.PointerUp();
            Host.Frame();
            // Release destroys the mould's counter object and hides the mould's own sprite.
            Assert.False(colides[m]);
            Assert.False(Look(moulds[m]).enabled);
            Host.Run(3.5f);
            if (m == 0)
            {
                At(balloons[0], 5, 0);
                // The first balloon drops in after mould 0. Popping it puts Foot1 under the "Image
                // (1)" feet, moves mould 0 to (-3.67, 2.22) and empties ToppingParent.
                Host.Click(balloons[0].transform.position);
                Host.Run(3.5f);
                Assert.Same(feet.transform, parts[0].transform.parent);
                At(moulds[0], -3.67f, 2.22f);
                Assert.Equal(0, toppings.transform.childCount);
            }
            // Mould 1 ends at x -2.09, and moulds 2 and 3 both end at x -0.02, all at y 2.17.
            if (m > 0) At(moulds[m], m == 1 ? -2.09f : -0.02f, 2.17f);
        }
        At(balloons[1], 5, 0);
        Host.Click(balloons[1].transform.position);
        Host.Run(3.5f);
        // The second balloon puts Gli1 and Gli2 into the first two slots.
        Assert.Same(slots[0].transform, parts[2].transform.parent);
        Assert.Same(slots[1].transform, parts[3].transform.parent);
        At(balloons[2], 5, 0);
        Host.Click(balloons[2].transform.position);
        Host.Run(4.5f);
        // The third balloon puts Eye, Ear and Unicorn into slots 2 to 4.
        for (int i = 0; i < 3; i++) Assert.Same(slots[2 + i].transform, parts[4 + i].transform.parent);
        At(next, 4, 4);
        Host.Send(making.gameObject, "Next");
        Host.Frame();
        Assert.Equal(new[] { "21" }, loads);
        NoErrors();
    }

    // The horse screen: its list item pulls out copies of the given prefab, tagged with the part they belong to.
    static Drag_Item HorseScene(string prefab, string tag)
    {
        Ads();
        // The prefab's tag is what a pulled copy carries; the horse test reads it back from
        // GameManager.Instance.Name.
        GameObject copied = Host.Template(prefab);
        copied.AddComponent<SpriteRenderer>();
        copied.tag = tag;
        Obj("P", components: typeof(ScrollRect));
        Obj("Parent");
        Sounds(8);
        Drag_Item item = Obj("ListItem", 4, -2, components: typeof(Drag_Item)).GetComponent<Drag_Item>();
        // The item gets the ScrollRect created just above, which tests check is disabled while a
        // copy is held.
        item.srct = GameObject.Find("P").GetComponent<ScrollRect>();
        item.preFabInst = copied;
        item.left = true;
        return item;
    }

    // Presses the list item as the event system would, then moves the held pointer through the points.
    static void Pull(Drag_Item item, params Vector3[] points)
    {
        // The host pointer goes down first, and then OnPointerDown is sent by hand with a blank
        // PointerEventData.
        Host.PointerDown(Host.ScreenOf(item.transform.position));
        Host.Send(item.gameObject, "OnPointerDown", new PointerEventData());
        Host.Frame();
        // The pointer stays held after the last point; callers release it themselves.
        foreach (Vector3 p in points)
        {
            Host.PointerMove(Host.ScreenOf(p));
            Host.Frame();
        }
    }

    /// <summary>
    /// A horn is pulled from the list onto its hidden place, and the carrot is fed to the mouth.
    /// "Next" then starts the finish effects, and the fly button goes through LoadingScene with
    /// number 16.
    /// </summary>
    [Fact]
    public void HorseIsDecoratedFedAndFinished()
    {
        List<string> loads = Loads();
        LoadingScene.SceneNumber = 0;
        Drag_Item item = HorseScene("HornItem", "Horn");
        horsecomplete complete = Obj("Horse", components: typeof(horsecomplete)).GetComponent<horsecomplete>();
        GameObject horn = Hidden("Horn", 0, 1.5f), carrot = Draggable("Carrot", 4, 0.5f), flying = Obj("HorseAnimation");
        Trigger<HorseCol>("Mouth", -2, -1);
        flying.SetActive(false);
        complete.horseANIII = flying;
        AudioSource neigh = Sound("HorseSound");
        ParticleSystem snow = Obj("Snow", components: typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        foreach (string name in new[] { "next", "Canvas", "basket-front", "reff" }) Sprite(name);
        GameObject next1 = Sprite("next1", 8, -3);
        Host.Frame();
        // Pulling out to (1, 0) makes one copy under "Parent", records the tag "Horn" and freezes
        // the scroll list.
        Pull(item, new Vector3(1.5f, -2, 0), new Vector3(1, 0, 0));
        Assert.Equal("Horn", GameManager.Instance.Name);
        Assert.Equal(1, GameObject.Find("Parent").transform.childCount);
        Assert.False(item.srct.enabled);
        // Moving the held copy over the hidden horn shows the horn and removes the copy from
        // "Parent".
        Host.PointerMove(Host.ScreenOf(horn.transform.position));
        Host.Frame();
        Assert.True(Look(horn).enabled);
        Assert.Equal(0, GameObject.Find("Parent").transform.childCount);
        Host.PointerUp();
        Host.Frame();
        Assert.True(item.srct.enabled);
        Host.Drag(carrot.transform.position, new Vector3(-2, -1, 0));
        Host.Run(0.7f);
        // 0.7 s after the carrot is dropped on the mouth trigger, it has dropped below y -1.68 and
        // shrunk, with x at 4.07; 1.4 s later it is destroyed.
        Assert.Equal(4.07f, carrot.transform.position.x, 2);
        Assert.True(carrot.transform.position.y < -1.68f && carrot.transform.localScale.x < 1);
        Host.Run(1.4f);
        Assert.False(carrot);
        Host.Send(complete.gameObject, "Next");
        Host.Frame();
        Assert.True(neigh.isPlaying);
        Assert.Contains("good_job", Praise());
        // "Next" plays the neigh and praise and spawns a "particles_1" copy.
        Assert.NotNull(GameObject.Find("particles_1(Clone)"));
        Host.Run(3.5f);
        Assert.True(flying.activeSelf && snow.isPlaying);
        // Find returns plain null when nothing is found, so the ?? chain is null only if "Parent",
        // "next" and "Canvas" are all gone.
        Assert.Null(GameObject.Find("Parent") ?? GameObject.Find("next") ?? GameObject.Find("Canvas"));
        At(next1, 4.08f, -3);
        Host.Send(complete.gameObject, "UnicornFlyBtn");
        Host.Frame();
        Assert.Equal(16, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene" }, loads);
        NoErrors();
    }

    /// <summary>
    /// A pulled copy released at (0, -1) leaves "Parent" empty without the falling sound. One
    /// released at (4, 1) stays at half scale, plays the falling sound and drops below y 0 before
    /// it is destroyed.
    /// </summary>
    [Fact]
    public void HorseItemLetGoOutsideItsPlaceFallsAndGoes()
    {
        Drag_Item item = HorseScene("Apple", "Items");
        Hidden("Items", -2, 1.5f);
        AudioSource falling = Sound("Falling_S");
        Host.Frame();
        Pull(item, new Vector3(1.5f, -2, 0), new Vector3(0, -1, 0));
        Host.PointerUp();
        Host.Frame();
        Assert.Equal(0, GameObject.Find("Parent").transform.childCount);
        Assert.False(falling.isPlaying);
        Pull(item, new Vector3(1.5f, -2, 0), new Vector3(4, 1, 0));
        Host.PointerUp();
        Host.Frame();
        GameObject apple = GameObject.Find("Apple(Clone)");
        Assert.True(falling.isPlaying);
        // Exact equality: the copy's x scale is exactly 0.5 right after release.
        Assert.Equal(0.5f, apple.transform.localScale.x);
        Host.Run(1);
        Assert.True(apple.transform.position.y < 0);
        Host.Run(0.6f);
        // Destroyed by 1.6 s after release, so the destroyed-object check is false.
        Assert.False(apple);
        NoErrors();
    }
}

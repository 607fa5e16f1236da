/*
 * Drives the slime-making screens (base mixing, flavour, glitter, halo, Halloween toppings, makeup
 * and magnetic) through the simulated Host. Each test builds its scene from named objects with the
 * inherited builders, starts it with Host.Frame or Host.Run, then drags, clicks or sends messages
 * by object name and position. It checks the resulting positions, scales, sprites, sounds and the
 * scene names collected by the list from Loads. MixingScene, FlavourScene and MakeupScene are
 * shared by several tests, which then add only the objects their own path needs. Every lookup goes
 * through GameObject.Find, so a queried name must exist once and be active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Obj, Box, Sprite, Sound, Art, Ads, Loads, NoErrors and Host are called unqualified, so they come
/// from the Play base class.
/// </summary>
public class MakingTests : Play
{
    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Assumes an active object of that name exists; GameObject.Find returns null otherwise, and
    /// the chained GetComponent call then fails the test.
    /// </summary>
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
    /// <summary>
    /// Only x and y are compared, each rounded to two decimals by xUnit's precision overload; z is
    /// ignored, so Near("frypan", -2.07f, 0) passes for x = -2.0712.
    /// </summary>
    static void Near(string name, float x, float y) { Vector3 p = At(name); Assert.Equal(x, p.x, 2); Assert.Equal(y, p.y, 2); }
    /// <summary>
    /// Reads only localScale.x; the tests use it for the whole scale because their objects scale
    /// uniformly.
    /// </summary>
    static float Scale(string name) { return Find(name).transform.localScale.x; }
    static float Alpha(string name) { return Get<SpriteRenderer>(name).color.a; }
    static string SpriteOf(string name) { return Get<SpriteRenderer>(name).sprite.name; }
    /// <summary>
    /// True only when both the Animator and the jelly effect are enabled, so
    /// Assert.False(Running(...)) already holds once either one is off.
    /// </summary>
    static bool Running(string name) { return Get<Animator>(name).enabled && Get<_2dxFX_Jelly>(name).enabled; }
    /// <summary>
    /// Builds count sprites named name0 up to name(count-1). For example, Arts("flavour", 4) gives
    /// flavour0 to flavour3, so colour index 2 shows as "flavour2".
    /// </summary>
    static Sprite[] Arts(string name, int count) { return Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray(); }
    /// <summary>
    /// Carries both a ParticleSystem and an AudioSource, so a single name such as "PMain" can be
    /// checked for playing effect and sound.
    /// </summary>
    static GameObject Fx(string name, GameObject parent = null) { return Obj(name, parent: parent, components: new[] { typeof(ParticleSystem), typeof(AudioSource) }); }
    /// <summary>
    /// Drags from the object's current position to the target's current position, so it follows
    /// wherever the screen has moved both objects.
    /// </summary>
    static void DropOn(string name, string target) { Host.Drag(At(name), At(target)); }
    /// <summary>
    /// The pointer stays down after this drag; the tests release it later with Host.PointerUp,
    /// usually after an animation event.
    /// </summary>
    static void Hold(string name, Vector3 to) { Host.Drag(At(name), to, 10, false); }
    /// <summary>
    /// Looks up the clip name in the one-shots recorded on the "elnerex" object's AudioSource.
    /// </summary>
    static void Oneshot(string clip) { Assert.Contains(clip, Get<AudioSource>("elnerex").oneShots); }

    // A draggable object (the drag script brings its box collider), optionally tagged.
    static GameObject Mover(string name, float x, float y, Type drag, string tag = null)
    {
        GameObject g = Box(name, x, y, tag: tag);
        // The drag type differs by screen: Dragmix2 for the mixing and flavour screens, DragNew1
        // for glitter and halo, and Drag for makeup and magnet.
        g.AddComponent(drag);
        return g;
    }

    // The slime that a stirring animates: hidden, its animation and jelly effect off, MixingStop taking its animation events.
    static GameObject Stirred(string name)
    {
        GameObject g = Obj(name, components: new[] { typeof(SpriteRenderer), typeof(Animator), typeof(_2dxFX_Jelly), typeof(MixingStop) });
        g.GetComponent<SpriteRenderer>().enabled = g.GetComponent<Animator>().enabled = g.GetComponent<_2dxFX_Jelly>().enabled = false;
        // Zero scale is the starting point; once a stirring starts, the tests expect a scale of 1
        // (Scale("Mixing") == 1).
        g.transform.localScale = Vector3.zero;
        return g;
    }

    /// <summary>
    /// Clicking at the button's position is expected to send messageName to targetObject, for
    /// example "Next" to the mixer.
    /// </summary>
    static tk2dButton Button(string name, float x, float y, GameObject target, string message)
    {
        tk2dButton b = Box(name, x, y).AddComponent<tk2dButton>();
        b.targetObject = target;
        b.messageName = message;
        return b;
    }

    /// <summary>
    /// Turns the box collider into a trigger of size by size: 1 for the glitter and halo bowls, 2
    /// for the magnet bowl and 3 for the makeup bowl.
    /// </summary>
    static GameObject Trigger(string name, float x, float y, float size)
    {
        GameObject g = Box(name, x, y);
        g.GetComponent<BoxCollider>().isTrigger = true;
        g.GetComponent<BoxCollider>().size = new Vector3(size, size, 1);
        return g;
    }

    /// <summary>
    /// Serves as a prefab for the toppings arrays; the tests find its instances as name(Clone), for
    /// example "candy(Clone)".
    /// </summary>
    static GameObject Prefab(string name) { GameObject g = Host.Template(name); g.AddComponent<SpriteRenderer>(); return g; }

    // An animation event, sent inside a frame after the scripts' updates, as the animator sends it.
    static void Event(GameObject target, string method)
    {
        // The handler is declared null first so the lambda can refer to itself. It unsubscribes
        // before sending, so the event is delivered on this one tick and not on any later frame.
        Action send = null;
        send = () => { Host.Tick -= send; Host.Send(target, method); };
        Host.Tick += send;
        Host.Frame();
    }

    // A button press on a screen script, in a scene that holds nothing else.
    static List<string> Press(Type screen, string method)
    {
        Ads();
        GameObject g = Obj("Screen", components: screen);
        g.SetActive(false);
        // Taken before the press, so the returned list holds only what the press and the following
        // frame load; the callers compare it to a single scene name.
        List<string> loads = Loads();
        Host.Send(g, method);
        Host.Frame();
        return loads;
    }

    /// <summary>
    /// Starts the pan off-screen at x = -9, with its water, baking and shaving layers at zero scale
    /// and the cream fully transparent. The five ingredients start off-screen at x = 9, and the
    /// toilet group stays hidden. The tests expect the intro to bring the pan to x = -2.07 and the
    /// ingredients into place.
    /// </summary>
    static GameObject MixingScene()
    {
        Ads();
        MixingScript m = Obj("Mixer", components: typeof(MixingScript)).GetComponent<MixingScript>();
        m.b_bg = Sprite("b_bg");
        m.BgArray = Arts("bg", 1);
        m.Toiletthings = Obj("Toiletthings");
        m.Toiletthings.SetActive(false);
        Sprite("bg");
        Sound("Woosh");
        GameObject pan = Sprite("frypan", -9, 0);
        pan.GetComponent<SpriteRenderer>().size = new Vector3(3, 3, 0);
        foreach (string n in new[] { "waterlayer", "BakingLayer", "ShavingLayer" }) Sprite(n, -9, 0, pan).transform.localScale = Vector3.zero;
        Sprite("Cream", -9, 0, pan).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        foreach (string n in new[] { "salt", "water", "BakingSoda", "Shaving", "paste" })
        {
            GameObject g = Mover(n, 9, 0, typeof(Dragmix2));
            g.AddComponent<Animator>();
            // Only the water starts with its collider enabled. The mixing test drops water first,
            // then BakingSoda, salt, Shaving and paste, so each later ingredient must become
            // droppable as the previous pour ends.
            g.GetComponent<BoxCollider>().enabled = n == "water";
        }
        return m.gameObject;
    }

    [Fact]
    public void FryingPan_TheOilBottleHeldOverThePanPoursOnce()
    {
        Sprite("frypan").GetComponent<SpriteRenderer>().size = new Vector3(3, 3, 0);
        GameObject bottle = Mover("OilBottle", 5, 0, typeof(Dragmix2));
        Fx("M");
        Obj("Hit_03", components: typeof(ParticleSystem));
        Sprite("oillayer").transform.localScale = Vector3.zero;
        Sprite("bowlOnion", 9, 0);
        // One frame lets the scripts start before the drag begins.
        Host.Frame();
        Hold("OilBottle", new Vector3(0.5f, 0, 0));
        // The Dragmix2 is gone as soon as the bottle is held over the pan, so the same drag script
        // cannot start a second pour; this is how the test checks the "once" in its name.
        Assert.Null(bottle.GetComponent<Dragmix2>());
        // Assert.Single with a predicate requires exactly one "click" among the one-shots, not
        // merely one at least.
        Assert.Single(Get<AudioSource>("elnerex").oneShots, s => s == "click");
        Host.PointerUp();
        Host.Run(0.6f);
        Near("OilBottle", 0.51f, 1.5f);
        Assert.True(Get<AudioSource>("M").isPlaying);
        NoErrors();
    }

    [Fact]
    public void MixingTheBasePoursEachIngredientInTurnThenStirs()
    {
        // Reset so that the 5 checked at the end can only come from the Next press.
        LoadingScene.SceneNumber = 0;
        GameObject mixer = MixingScene();
        List<string> loads = Loads();
        foreach (string n in new[] { "M", "BP", "SP", "PP", "PMain" }) Fx(n);
        foreach (string n in new[] { "Hit_03", "SaltPart" }) Obj(n, components: typeof(ParticleSystem));
        foreach (string n in new[] { "SaltS", "spray", "Thick", "SaladS" }) Sound(n);
        foreach (string n in new[] { "waterA", "BakingSoda1", "Shaving1" }) Sprite(n);
        Mover("Spoon", 9, -1, typeof(Dragmix2));
        GameObject mixing = Stirred("Mixing");
        tk2dButton next = Button("next", 4, -3, mixer, "Next");
        // The next button starts invisible and unclickable; the test clicks it only after the stir
        // has finished.
        next.GetComponent<SpriteRenderer>().enabled = next.GetComponent<BoxCollider>().enabled = false;

        Host.Frame();
        Assert.True(Get<AudioSource>("Woosh").isPlaying);
        // 3.6 s lets the intro finish: the pan settles at (-2.07, 0), salt at (0.95, 1.15) and
        // paste at (4.21, 1.02).
        Host.Run(3.6f);
        Near("frypan", -2.07f, 0);
        Near("salt", 0.95f, 1.15f);
        Near("paste", 4.21f, 1.02f);

        // The order matters because only the current ingredient's collider is on. Each pour gets
        // 5.5 s, after which the used ingredient is expected to have left to x = 8.
        foreach (string n in new[] { "water", "BakingSoda", "salt", "Shaving", "paste" })
        {
            DropOn(n, "frypan");
            Host.Run(5.5f);
            Assert.Equal(8, At(n).x, 2);
        }
        foreach (string n in new[] { "waterlayer", "BakingLayer", "ShavingLayer" }) Assert.Equal(1, Scale(n), 2);
        Assert.Equal(1, Alpha("Cream"), 2);
        Assert.True(Get<ParticleSystem>("SaltPart").isPlaying);
        Assert.False(Get<AudioSource>("SaltS").isPlaying);
        // After the last pour the spoon is expected to have slid in to x = 1.45.
        Assert.Equal(1.45f, At("Spoon").x, 2);

        // Holding the spoon over the pan starts the stir: the Mixing animation and jelly run at
        // scale 1, and the poured layers are hidden (waterlayer at scale 0).
        Hold("Spoon", At("frypan"));
        Assert.True(Running("Mixing"));
        Assert.Equal(1, Scale("Mixing"));
        Assert.Equal(0, Scale("waterlayer"));
        Assert.True(Get<AudioSource>("SaladS").isPlaying);
        // The Mixing object's own MixingStop receives "Stopmixing" while the spoon is still held,
        // just as the animation would send it at its end.
        Event(mixing, "Stopmixing");
        Host.PointerUp();
        Host.Run(1.1f);
        Assert.False(Running("Mixing"));
        Assert.False(Get<AudioSource>("SaladS").isPlaying);
        Assert.Equal(8, At("Spoon").x, 2);
        Assert.True(Get<ParticleSystem>("PMain").isPlaying && Get<AudioSource>("PMain").isPlaying);
        Assert.NotNull(Find("particles_1(Clone)"));

        Host.Click(At("next"));
        // Next loads the intermediate "LoadingScene" and leaves the real target, scene 5, in
        // LoadingScene.SceneNumber.
        Assert.Equal(5, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene" }, loads);
        NoErrors();
    }

    [Fact]
    public void ToiletThingsShowFirstAndTheTissueBringsTheIngredientsIn()
    {
        GameManager.Instance.ToiletBool = true;
        GameObject mixer = MixingScene();
        GameObject toilet = mixer.GetComponent<MixingScript>().Toiletthings;
        Sprite("hand", 0, 0, toilet);
        Sprite("TissueIn", 0, 0, toilet).GetComponent<SpriteRenderer>().enabled = false;
        tk2dButton tissue = Button("tissue-1", 0, -3, mixer, "TissueBtn");
        tissue.transform.SetParentLocal(toilet.transform);

        // With ToiletBool set, the toilet group shows first, the background sprite turns off, and
        // the pan stays at -9 until the tissue is pressed.
        Host.Run(1.1f);
        Assert.True(toilet.activeSelf);
        Assert.False(Get<SpriteRenderer>("bg").enabled);
        Near("frypan", -9, 0);

        Host.Click(At("tissue-1"));
        // After the press the tissue button is disabled, the hand hides, and TissueIn shows while
        // the usual intro sound starts.
        Assert.False(tissue.enabled);
        Assert.False(Get<SpriteRenderer>("hand").enabled);
        Assert.True(Get<SpriteRenderer>("TissueIn").enabled);
        Assert.True(Get<AudioSource>("Woosh").isPlaying);
        Host.Run(3.6f);
        Near("frypan", -2.07f, 0);
        // After the tissue intro the ingredients are expected at the same places as in plain
        // mixing, with water at (1.03, -1.5).
        Near("water", 1.03f, -1.5f);
        Near("paste", 4.21f, 1.02f);
        NoErrors();
    }

    [Theory]
    [InlineData("MagnetMain", 17)]
    [InlineData("CosmeticSLime", 15)]
    [InlineData("Mixbottles", 12)]
    [InlineData("CheckHalo", 9)]
    [InlineData("MermaidSlime", 13)]
    [InlineData("ChoclateSlime", 14)]
    [InlineData("HorseBool", 11)]
    public void MixingNextLoadsTheNextStepOfEachSlime(string slime, int scene)
    {
        LoadingScene.SceneNumber = 0;
        // Type.GetField returns only public fields and null for an unknown name, so each
        // InlineData name must be a public GameManager field. For example, MagnetMain = true
        // should send Next to scene 17.
        typeof(GameManager).GetField(slime).SetValue(GameManager.Instance, true);
        Assert.Equal(new[] { "LoadingScene" }, Press(typeof(MixingScript), "Next"));
        Assert.Equal(scene, LoadingScene.SceneNumber);
        NoErrors();
    }

    /// <summary>
    /// colour picks the effect and animation names, so FlavourScene(2) builds "M2" and
    /// "Animation2". Coler and Drops each hold four sprites, indexed by colour value.
    /// </summary>
    static GameObject FlavourScene(int colour)
    {
        Ads();
        MixingFlavour f = Obj("Flavour", components: typeof(MixingFlavour)).GetComponent<MixingFlavour>();
        f.Coler = Arts("flavour", 4);
        f.Drops = Arts("drop", 4);
        f.CanvasOff = Obj("CanvasOff");
        Sprite("frypan", 0, -6);
        Obj("P", components: typeof(ScrollRect));
        Obj("Canvas");
        Mover("Flav", 9, 1.5f, typeof(Dragmix2));
        // The colour drop starts at zero scale; the flavour test expects it to be gone after the
        // pour.
        Sprite("Color").transform.localScale = Vector3.zero;
        Fx("M" + colour);
        Obj("Hit_03", components: typeof(ParticleSystem));
        Mover("SpoonA", 9, -1.5f, typeof(Dragmix2));
        Stirred("Animation" + colour);
        tk2dButton next = Button("next", 4, -3, f.gameObject, "Next");
        next.GetComponent<SpriteRenderer>().enabled = next.GetComponent<BoxCollider>().enabled = false;
        return f.gameObject;
    }

    /// <summary>
    /// Shared middle of both flavour tests: the pan rises to (0, -0.59) and the bottle to (4, 1.5).
    /// After the pour the bottle leaves to x = 8 and SpoonA comes to x = 2.55. It ends with the
    /// spoon held over the pan, so callers must release it with Host.PointerUp.
    /// </summary>
    static void PourFlavourAndStir()
    {
        Host.Run(1.1f);
        Near("frypan", 0, -0.59f);
        Near("Flav", 4, 1.5f);
        DropOn("Flav", "frypan");
        Host.Run(3.6f);
        Assert.Equal(8, At("Flav").x, 2);
        Assert.Equal(2.55f, At("SpoonA").x, 2);
        Hold("SpoonA", At("frypan"));
    }

    [Fact]
    public void FlavourColourIsPouredAndStirredIntoItsAnimation()
    {
        List<string> loads = Loads();
        GameObject flavour = FlavourScene(2);
        Host.Frame();
        // Colour 2 is expected to be stored in ColorVal and to pick index 2 of both sprite arrays:
        // "flavour2" and "drop2".
        Host.Send(flavour, "Colors", 2);
        Assert.Equal(2, GameManager.Instance.ColorVal);
        Assert.Equal("flavour2", SpriteOf("Flav"));
        Assert.Equal("drop2", SpriteOf("Color"));
        Host.Frame();
        // The canvas is expected to be destroyed one frame after the colour choice, not at once.
        Assert.Null(Find("Canvas"));
        Oneshot("click");

        PourFlavourAndStir();
        Assert.True(Get<ParticleSystem>("M2").isPlaying);
        Assert.Null(Find("Color"));
        Assert.True(Running("Animation2"));
        Assert.Equal(1, Scale("Animation2"));
        Event(Find("Animation2"), "ColorMixingStop");
        Host.PointerUp();
        Host.Run(1.1f);
        Assert.False(Running("Animation2"));
        Assert.Equal(8, At("SpoonA").x, 2);
        Assert.True(Get<SpriteRenderer>("next").enabled);
        Assert.NotNull(Find("particles_1(Clone)"));

        Host.Click(At("next"));
        // The flavour screen's Next loads scene "9" directly, without LoadingScene.
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }

    [Fact]
    public void SquishyToyTakesTheFourthColourAndGoesOnTo27()
    {
        GameManager.Instance.SquishyToy = true;
        List<string> loads = Loads();
        GameObject flavour = FlavourScene(3);
        Host.Frame();
        // No Colors message is sent here; the squishy-toy flag alone picks index 3, the fourth
        // sprite, and hides CanvasOff at start.
        Assert.False(flavour.GetComponent<MixingFlavour>().CanvasOff.activeSelf);
        Assert.Equal("flavour3", SpriteOf("Flav"));
        Assert.Equal("drop3", SpriteOf("Color"));

        PourFlavourAndStir();
        Assert.True(Get<ParticleSystem>("M3").isPlaying);
        Assert.True(Running("Animation3"));
        // Releasing the spoon without the animation's stop event ends the stir within a single
        // frame.
        Host.PointerUp();
        Host.Frame();
        Assert.False(Running("Animation3"));
        Host.Send(flavour, "Next");
        Host.Frame();
        Assert.Equal(new[] { "27" }, loads);
        NoErrors();
    }

    [Fact]
    public void GlitterSlimeTakesFourColoursWaterGlueAndBoraxThenTheSpoon()
    {
        Ads();
        List<string> loads = Loads();
        Gliscript gli = Obj("Gli", components: typeof(Gliscript)).GetComponent<Gliscript>();
        // One entry, the point (3.3, 0), where the bottle is expected to arrive.
        gli.PSTS = new List<Vector2> { new Vector2(3.3f, 0) };
        gli.Bottles = Arts("bottle", 4);
        gli.Colors = Arts("colour", 4);
        bowlcol bowl = Trigger("bowl", -9, 0, 1).AddComponent<bowlcol>();
        bowl.Jugg = Art("jug");
        bowl.Boraxxxx = Art("borax");
        GameObject bottle = Mover("GreenBottle", 9, 0, typeof(DragNew1), "Tag1");
        Sprite("label", 9, 0, bottle);
        Sprite("cap", 9, 0, bottle);
        Obj("Mask");
        for (int i = 0; i < 4; i++) Fx("P" + i);
        Obj("Hit_03", components: typeof(ParticleSystem));
        foreach (string n in new[] { "Green", "Yellow", "Blue", "Red", "water", "GlueL", "BoraxL" }) Sprite(n).transform.localScale = Vector3.zero;
        Fx("pour", Mover("Waterjug", 9, 2, typeof(DragNew1), "Tag2"));
        Fx("pour", Mover("Glue", 9, -2, typeof(DragNew1), "Tag4"));
        Fx("pour", Mover("Borax", 9, 4, typeof(DragNew1), "Tag5"));
        Mover("Spoon", 9, -4, typeof(DragNew1));
        Sound("Mixing");
        GameObject mix = Stirred("Mix");
        Button("next", 9, -3, gli.gameObject, "Next");

        Host.Run(1.1f);
        Near("bowl", -2.7f, 0);
        Near("GreenBottle", 3.3f, 0);
        // Each of the four drops of the same bottle raises FlavColor by one (1 to 4) and starts
        // the matching particle P0 to P3; 7.5 s covers each pour and the bottle's return.
        for (int i = 0; i < 4; i++)
        {
            DropOn("GreenBottle", "bowl");
            Host.Run(7.5f);
            Assert.Equal(i + 1, GameManager.Instance.FlavColor);
            Assert.True(Get<ParticleSystem>("P" + i).isPlaying);
        }
        foreach (string n in new[] { "Green", "Yellow", "Blue", "Red" }) Assert.Equal(1, Scale(n), 2);
        // After the fourth pour the bottle shows index 3 of both arrays: body "colour3" and label
        // "bottle3".
        Assert.Equal("colour3", SpriteOf("GreenBottle"));
        Assert.Equal("bottle3", SpriteOf("label"));
        Near("Waterjug", 3.3f, 0);

        // Water, glue and borax follow in that order. Each jug pours over 5.7 s and fills its
        // layer to scale 1, and the next one is expected to be waiting at (1.69, 0).
        DropOn("Waterjug", "bowl");
        Host.Run(5.7f);
        Assert.Equal("jug", SpriteOf("Waterjug"));
        Assert.Equal(1, Scale("water"), 2);
        Near("Glue", 1.69f, 0);
        DropOn("Glue", "bowl");
        Host.Run(5.7f);
        Assert.Equal(1, Scale("GlueL"), 2);
        Near("Borax", 1.69f, 0);
        DropOn("Borax", "bowl");
        Host.Run(5.7f);
        Assert.Equal("borax", SpriteOf("Borax"));
        Assert.Equal(1, Scale("BoraxL"), 2);
        Near("Spoon", 1.69f, 0);

        Hold("Spoon", At("bowl"));
        Assert.True(Running("Mix") && Get<SpriteRenderer>("Mix").enabled);
        Assert.True(Get<AudioSource>("Mixing").isPlaying);
        // Stirring hides every poured layer, so the colours and liquids all drop to scale 0.
        foreach (string n in new[] { "Green", "Red", "water", "GlueL", "BoraxL" }) Assert.Equal(0, Scale(n));
        Event(mix, "GliSpoon");
        Host.PointerUp();
        Host.Run(1.1f);
        // "GliSpoon" ends the stir: the spoon is destroyed, the bowl centres at (0, 0) and next
        // slides in to (4, -3).
        Assert.Null(Find("Spoon"));
        Assert.False(Running("Mix"));
        Assert.False(Get<AudioSource>("Mixing").isPlaying);
        Near("bowl", 0, 0);
        Near("next", 4, -3);
        Oneshot("amazing");

        Host.Click(At("next"));
        Assert.True(GameManager.Instance.CheckGli);
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }

    [Fact]
    public void HaloScreenPoursTheLayerStirsWithSpoonAAndGoesOnTo11()
    {
        Ads();
        List<string> loads = Loads();
        Halomixing halo = Obj("Halo", components: typeof(Halomixing)).GetComponent<Halomixing>();
        GameObject bowl = Trigger("bowl", -9, 0, 1);
        bowl.AddComponent<bowlcol>();
        GameObject layer = Mover("LayerBottle", 9, 0, typeof(DragNew1), "Tag3");
        Fx("pour", layer);
        // Items and MoveStp pair up by index: the bowl goes to (-2.7, 0) and the layer bottle to
        // (3.3, 0), as the Near checks after 1.1 s expect.
        halo.Items = new[] { bowl, layer };
        halo.MoveStp = new List<Vector2> { new Vector2(-2.7f, 0), new Vector2(3.3f, 0) };
        Obj("Mask");
        Sprite("Layer");
        Sprite("Layer (1)").transform.localScale = Vector3.zero;
        Mover("SpoonA", 9, -4, typeof(DragNew1));
        Sound("MixingSound");
        GameObject mix = Stirred("Mix");
        Button("next", 9, -3, halo.gameObject, "Next");

        Host.Run(1.1f);
        Near("bowl", -2.7f, 0);
        Near("LayerBottle", 3.3f, 0);
        DropOn("LayerBottle", "bowl");
        Host.Run(5.7f);
        Assert.Equal(1, Scale("Layer (1)"), 2);
        Oneshot("fantastic");
        Near("SpoonA", 2, 0);

        Hold("SpoonA", At("bowl"));
        Assert.Equal(0, Scale("Layer"));
        Assert.Equal(0, Scale("Layer (1)"));
        Assert.True(Running("Mix") && Get<AudioSource>("MixingSound").isPlaying);
        Event(mix, "Halostop");
        Host.PointerUp();
        Host.Run(1.1f);
        Assert.Null(Find("SpoonA"));
        Assert.False(Running("Mix") || Get<AudioSource>("MixingSound").isPlaying);
        Near("next", 4, -3);
        Oneshot("amazing");

        Host.Click(At("next"));
        Assert.Equal(new[] { "11" }, loads);
        NoErrors();
    }

    [Fact]
    public void HalloweenToppingsGoOnTheSlimeAndTheTenthDotBringsNext1()
    {
        Ads();
        List<string> loads = Loads();
        Toppinghallowen top = Obj("Toppings", components: typeof(Toppinghallowen)).GetComponent<Toppinghallowen>();
        // Topping indexes into Chrac, so Topping 1 selects candy and its placements show up as
        // "candy(Clone)".
        top.Chrac = new[] { Prefab("bat"), Prefab("candy"), Prefab("pumpkin") };
        top.HalooDot = new[] { Prefab("dot") };
        top.pANEL = Obj("Panel");
        Obj("P", parent: top.pANEL, components: typeof(ScrollRect));
        top.pANEL.SetActive(false);
        GameObject bowl = Sprite("bowl", -9, 0);
        GameObject slime = Box("mix-6", -9, 0, bowl);
        slime.AddComponent<EatScript1>();
        slime.GetComponent<BoxCollider>().enabled = false;
        Obj("Sign", components: typeof(Animator)).GetComponent<Animator>().enabled = false;
        Sound("squeez");
        Sound("Cap");
        EatRect hand = Sprite("hand", 0, 3).AddComponent<EatRect>();
        hand.xay = 1;
        hand.yay = 0.5f;
        Obj("GameObject");
        GameObject dots = Obj("Dots");
        Sprite("next1", 9, 3);
        Button("next", 9, -3, top.gameObject, "Next");

        Host.Run(3.1f);
        Near("bowl", -1.81f, 0);
        Assert.True(top.pANEL.activeSelf);
        Assert.Equal(0, Get<ScrollRect>("P").horizontalNormalizedPosition, 2);
        // A click on the slime before any topping is chosen is expected to place nothing.
        Host.Click(At("mix-6"));
        Assert.Null(Find("candy(Clone)"));

        Host.Send(top.gameObject, "Topping", 1);
        Assert.True(Get<Animator>("Sign").enabled);
        // The candy is placed where clicked and parented to the slime. The slime has followed the
        // bowl to x = -1.81, so a click offset by (0.2, 0.1) lands at (-1.61, 0.1).
        Host.Click(At("mix-6") + new Vector3(0.2f, 0.1f, 0));
        GameObject candy = Find("candy(Clone)");
        Assert.Same(slime.transform, candy.transform.parent);
        Near("candy(Clone)", -1.61f, 0.1f);
        Assert.True(Get<AudioSource>("squeez").isPlaying);
        Host.Send(top.gameObject, "Topping", 2);
        // After choosing topping 2 the next button stays off-screen at x = 9; only after topping 0
        // is it expected at x = 2.43.
        Host.Run(1.1f);
        Near("next", 9, -3);
        Host.Send(top.gameObject, "Topping", 0);
        Host.Run(1.1f);
        Near("next", 2.43f, -3);

        // Each "handhalo" event adds one dot under Dots. Nine are not enough to bring in next1,
        // the tenth moves it to (3, 3), and that tenth dot sits at the hand's xay and yay of (1,
        // 0.5) with sorting order 14.
        for (int i = 0; i < 9; i++) Event(hand.gameObject, "handhalo");
        Host.Run(1.1f);
        Near("next1", 9, 3);
        Near("hand", 0, 1.5f);
        Event(hand.gameObject, "handhalo");
        Host.Run(1.1f);
        Near("next1", 3, 3);
        Assert.Equal(10, dots.transform.childCount);
        Assert.Equal(new Vector3(1, 0.5f, 0), dots.transform.GetChild(9).position);
        Assert.Equal(14, dots.transform.GetChild(9).GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(Get<AudioSource>("Cap").isPlaying);

        Host.Click(At("next"));
        Assert.True(GameManager.Instance.CheckHalo);
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }

    [Theory]
    [InlineData(typeof(Toppinghallowen), "NextMermaid", "MermaidSlime")]
    [InlineData(typeof(Halomixing), "NextMerMaid", "ChoclateSlime")]
    public void MermaidButtonsMarkTheSlimeAndLoad9(Type screen, string button, string slime)
    {
        Assert.Equal(new[] { "9" }, Press(screen, button));
        // The cast requires the named field to be a bool. Toppinghallowen's NextMermaid sets
        // MermaidSlime and Halomixing's NextMerMaid sets ChoclateSlime, and both load "9".
        Assert.True((bool)typeof(GameManager).GetField(slime).GetValue(GameManager.Instance));
        NoErrors();
    }

    /// <summary>
    /// Three makeup kinds share index-matched arrays of three sprites each. Their tools kit,
    /// lipstick and nail carry tags Make1 to Make3 and a disabled child named after them with a
    /// "1". The panels, the tools and the lipstick surface start inactive, and seven sound sources
    /// s0 to s6 wait under Sounds.
    /// </summary>
    static GameObject MakeupScene()
    {
        Ads();
        Makeupslime m = Obj("Makeup", components: typeof(Makeupslime)).GetComponent<Makeupslime>();
        m.BtnsObj = Obj("Btns");
        for (int i = 0; i < 3; i++) Sprite("btn" + i, 0, 0, m.BtnsObj);
        m.AllPanel = Enumerable.Range(0, 3).Select(i => Obj("Panel" + i)).ToArray();
        m.Kitssss = Arts("kit", 3);
        m.Kitsurface = Arts("kitsurface", 3);
        m.Lipss = Arts("lip", 3);
        m.LipssDown = Arts("lipdown", 3);
        m.Nialsss = Arts("nail", 3);
        m.Nialsurface = Arts("nailsurface", 3);
        m.Objsss = new[] { "kit", "lipstick", "nail" }.Select((n, i) => Mover(n, 9, 0, typeof(Drag), "Make" + (i + 1))).ToArray();
        foreach (GameObject g in m.Objsss) Box(g.name + "1", 9, 0, g).GetComponent<BoxCollider>().enabled = false;
        m.LipstickSurface = Sprite("LipSurface");
        Sprite("inner", 0, 0, m.LipstickSurface);
        foreach (GameObject g in m.AllPanel.Concat(m.Objsss).Concat(new[] { m.LipstickSurface })) g.SetActive(false);
        Obj("PANEL", components: typeof(ScrollRect));
        Trigger("bowl", -1, 0, 3).AddComponent<BowlMakeup>();
        foreach (string n in new[] { "KitSurface", "NailSurface" }) Sprite(n).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Obj("Hit_03", components: typeof(ParticleSystem));
        GameObject sounds = Obj("Sounds");
        for (int i = 0; i < 7; i++) Obj("s" + i, parent: sounds, components: typeof(AudioSource));
        Mover("SpoonMakeUp", 9, -3, typeof(DragNew1));
        return m.gameObject;
    }

    [Fact]
    public void MakeupKitIsRubbedIntoTheSlimeAndStirred()
    {
        List<string> loads = Loads();
        GameObject maker = MakeupScene();
        Sprite("hand").GetComponent<SpriteRenderer>().enabled = false;
        Mover("tool", 9, -0.28f, typeof(Drag), "Make4");
        Obj("P2", components: typeof(ParticleSystem));
        GameObject holder = Obj("GameObject");
        Sound("Scratch");
        Sound("MixingSound");
        GameObject ani = Stirred("Ani2");
        Button("next", 9, -4, maker, "Next");

        Host.Run(1.1f);
        Assert.Equal(4.1f, Find("btn0").transform.localPosition.x, 2);
        // Btn is one-based: Btn 1 shows Panel0 and the kit and hides the Btns row. GameObject.Find
        // returns only active objects, so these null checks pass whether an object is deactivated
        // or destroyed.
        Host.Send(maker, "Btn", 1);
        Assert.True(Find("Panel0") != null && Find("kit") != null && Find("Btns") == null);
        // KitBtns 2 is expected to store 2 in both Makeupint and ColorVal and to give the kit's
        // child the "kit2" sprite.
        Host.Send(maker, "KitBtns", 2);
        Assert.Equal(2, GameManager.Instance.Makeupint);
        Assert.Equal(2, GameManager.Instance.ColorVal);
        Assert.Equal("kit2", SpriteOf("kit1"));
        Assert.Null(Find("Panel0"));
        Host.Run(0.6f);
        Near("kit", 3.3f, 0);

        DropOn("kit", "bowl");
        Host.Run(1.6f);
        Assert.True(Get<SpriteRenderer>("hand").enabled);
        Assert.True(Get<BoxCollider>("kit1").enabled);
        Near("tool", 3.67f, -0.28f);
        // Rubbing the tool over the bowl shows colour 2's kit surface and plays P2 under the
        // "GameObject" holder. After 3.6 s the tool and kit are expected to be gone.
        Hold("tool", At("bowl"));
        Assert.Equal("kitsurface2", SpriteOf("KitSurface"));
        Assert.True(Get<ParticleSystem>("P2").isPlaying && Get<AudioSource>("Scratch").isPlaying);
        Assert.Same(holder.transform, Find("P2").transform.parent);
        Assert.False(Get<SpriteRenderer>("hand").enabled);
        Host.Run(3.6f);
        Assert.Null(Find("tool"));
        Assert.Null(Find("kit"));
        Assert.False(Get<AudioSource>("Scratch").isPlaying);
        Host.PointerUp();
        Host.Run(1.1f);
        // The kit surface fades in to full alpha once the rubbing ends, before the spoon step.
        Assert.True(Alpha("KitSurface") >= 1);
        Near("SpoonMakeUp", 3, -0.56f);

        Hold("SpoonMakeUp", At("bowl"));
        Assert.Null(Find("KitSurface"));
        Assert.True(Running("Ani2") && Get<SpriteRenderer>("Ani2").enabled);
        Assert.True(Get<AudioSource>("MixingSound").isPlaying);
        Event(ani, "StopMakeUp");
        Host.PointerUp();
        Host.Run(1.1f);
        Assert.Null(Find("SpoonMakeUp"));
        Assert.False(Running("Ani2") || Get<AudioSource>("MixingSound").isPlaying);
        // At least one of the seven sounds is expected to be playing after the stir ends.
        Assert.Contains(Enumerable.Range(0, 7), i => Get<AudioSource>("s" + i).isPlaying);
        Assert.NotNull(Find("particles_2(Clone)"));
        Near("next", 4, -4);

        Host.Click(At("next"));
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }

    [Theory]
    [InlineData(2, "LipBtns", "lipstick", "LipSurface", "lipdown1")]
    [InlineData(3, "NailBtns", "nail", "NailSurface", "nailsurface1")]
    public void LipstickAndNailPolishFillTheirSurfaces(int kind, string button, string pick, string surface, string sprite)
    {
        GameObject maker = MakeupScene();
        Fx("M1");
        Host.Frame();
        // Btn 2 or 3 picks lipstick or nail, and colour 1 then shows on the surface as "lipdown1"
        // or "nailsurface1". The lip surface starts inactive, so Find succeeding shows the screen
        // activated it.
        Host.Send(maker, "Btn", kind);
        Host.Send(maker, button, 1);
        Assert.Equal(1, GameManager.Instance.ColorVal);
        Host.Run(0.6f);
        DropOn(pick, "bowl");
        Host.Run(5.1f);
        Assert.False(Get<SpriteRenderer>(pick + "1").enabled);
        Assert.Equal(sprite, SpriteOf(surface));
        Assert.Equal(8, At(pick).x, 2);
        Assert.True(Get<ParticleSystem>("Hit_03").isPlaying);
        Near("SpoonMakeUp", 3, -0.56f);
        NoErrors();
    }

    [Fact]
    public void MagneticSlimeTakesTheIronPowderAndStirsWithTheHand()
    {
        Ads();
        List<string> loads = Loads();
        MagneticMixing magnet = Obj("Magnet", components: typeof(MagneticMixing)).GetComponent<MagneticMixing>();
        GameObject bowl = Trigger("bowl", -9, 0, 2);
        bowl.AddComponent<BowlMagnet>();
        Sprite("White", -9, 0, bowl);
        Sprite("Iron", -9, 0, bowl).transform.localScale = Vector3.zero;
        GameObject iron = Mover("IronBottle", 9, 0, typeof(Drag), "IronPar");
        Sprite("ParticleBottle", 9, 0, iron);
        Fx("powder", iron);
        magnet.Items = new[] { bowl, iron };
        // Items and PSTS pair up by index: the bowl goes to (-1.5, -0.5) and the iron bottle to
        // (3.3, 0).
        magnet.PSTS = new List<Vector2> { new Vector2(-1.5f, -0.5f), new Vector2(3.3f, 0) };
        Mover("HAND", -2, 6, typeof(Drag));
        Sound("MixingSound");
        GameObject mix = Stirred("mix-1");
        Button("next", 9, -3, magnet.gameObject, "Next");

        Host.Run(1.6f);
        Near("bowl", -1.5f, -0.5f);
        Near("IronBottle", 3.3f, 0);
        DropOn("IronBottle", "bowl");
        // The drop is expected to spawn the hit effect and the click sound at once, before the
        // pour runs.
        Assert.NotNull(Find("hit(Clone)"));
        Oneshot("click");
        Host.Run(5.2f);
        Assert.False(Get<SpriteRenderer>("ParticleBottle").enabled);
        Assert.True(Get<ParticleSystem>("powder").isPlaying && Get<AudioSource>("powder").isPlaying);
        Assert.Equal(1, Scale("Iron"), 2);
        // The bowl's BowlMagnet is removed after the pour, so the bowl takes no second drop; the
        // hand then comes down to (-2, -1.6).
        Assert.Null(bowl.GetComponent<BowlMagnet>());
        Near("HAND", -2, -1.6f);

        Hold("HAND", new Vector3(-1.5f, -2.5f, 0));
        Assert.True(Running("mix-1") && Get<SpriteRenderer>("mix-1").enabled);
        Assert.False(Get<SpriteRenderer>("White").enabled || Get<SpriteRenderer>("Iron").enabled);
        Assert.True(Get<AudioSource>("MixingSound").isPlaying);
        // Releasing the hand before the stop event ends the stir and returns the hand. Only a hold
        // that gets "StopMagnet" finishes the step, destroying the hand and bringing next to x =
        // 3.82.
        Host.PointerUp();
        Host.Frame();
        Assert.False(Running("mix-1") || Get<AudioSource>("MixingSound").isPlaying);
        Near("HAND", -2, -1.6f);

        Hold("HAND", new Vector3(-1.5f, -2.5f, 0));
        Event(mix, "StopMagnet");
        Host.PointerUp();
        Host.Run(1.1f);
        Assert.Null(Find("HAND"));
        Assert.False(Running("mix-1") || Get<AudioSource>("MixingSound").isPlaying);
        Near("next", 3.82f, -3);
        Oneshot("very_good");

        Host.Click(At("next"));
        Assert.Equal(new[] { "9" }, loads);
        NoErrors();
    }
}

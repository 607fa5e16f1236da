/*
 * Tests for six activity scenes: football, jelly fridge, room cleaning, supermarket, shopping cart
 * and cash register. Each test builds its scene by hand with the helpers from Play, fills in the
 * scene component's fields, and calls Host.Frame before any input. It then drives the scene
 * through Host with timed runs, clicks, drags, pointer moves and messages. It asserts on
 * positions, texts, active flags, PlayerPrefs, sounds and the scene requests collected by Loads.
 * Every test ends with NoErrors, and all but CartContainer start with Ads.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActivityTests : Play
{
    /// <summary>
    /// Passes T to Obj and returns that component from the object Obj gives back, so one call
    /// yields the component ready to wire.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component { return Obj(name, x, y, parent, typeof(T)).GetComponent<T>(); }
    /// <summary>
    /// Returns the same object after deactivating it, so it can be used inline in array and field
    /// initialisers.
    /// </summary>
    static GameObject Hidden(GameObject g) { g.SetActive(false); return g; }
    /// <summary>
    /// A Box carrying a tk2dButton that sends message to target on a press. Disabling that
    /// tk2dButton, as several tests do, makes clicks on the key do nothing.
    /// </summary>
    static GameObject Key(string name, float x, float y, GameObject target, string message, GameObject parent = null)
    {
        GameObject g = Box(name, x, y, parent);
        tk2dButton b = g.AddComponent<tk2dButton>();
        b.targetObject = target; b.messageName = message;
        return g;
    }
    /// <summary>
    /// Expects the BoxCollider that Box objects carry, and throws a NullReferenceException without
    /// one. The collider becomes a size by size by 1 trigger: 1.5 gives 1.5 x 1.5 x 1.
    /// </summary>
    static GameObject Trigger(GameObject g, float size = 1) { g.GetComponent<BoxCollider>().isTrigger = true; g.GetComponent<BoxCollider>().size = new Vector3(size, size, 1); return g; }
    /// <summary>
    /// One-shot sound names played through the AudioSource on "elnerex". When no such object
    /// exists, the ?. and ?? give an empty list instead of throwing.
    /// </summary>
    static List<string> Shots() { return GameObject.Find("elnerex")?.GetComponent<AudioSource>().oneShots ?? new List<string>(); }
    static Vector3 At(GameObject g) { return g.transform.position; }

    [Fact]
    public void Football_BallIsPickedAndBuiltThenKicksScoreInPoolsAndLoseOnTheKeeper()
    {
        Ads(); Obj("P", components: typeof(ScrollRect));
        FootballScene scene = Add<FootballScene>("Football");
        scene.Balls = new[] { Art("ball0"), Art("ball1") }; scene.ColorSlime = new[] { Art("slime0") };
        scene.Footballsss = Host.Template("slime drop"); scene.Footballsss.AddComponent<SpriteRenderer>();
        // The football template is tagged Tag1, has a kinematic Rigidbody, and gets a rotate tween
        // set not to autoplay, so it spins only when the scene plays it.
        GameObject ball = scene.Fotbalslime = Host.Template("football");
        ball.tag = "Tag1";
        foreach (var t in new[] { typeof(SpriteRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(FootballHit), typeof(DOTweenAnimation) }) ball.AddComponent(t);
        ball.GetComponent<Rigidbody>().isKinematic = true;
        DOTweenAnimation spin = ball.GetComponent<DOTweenAnimation>();
        spin.animationType = DOTweenAnimationType.Rotate; spin.endValueV3 = new Vector3(0, 0, 360); spin.autoPlay = false;
        Sprite("slime", 0, 0, ball);
        scene.PanelAll = Obj("PanelAll");
        // Seven hidden goal items, all of which must be active after the goal at 637.
        scene.GoalItems = Enumerable.Range(0, 7).Select(i => Hidden(Obj("goal item"))).ToArray();
        scene.GoalText = Add<Text>("GoalText"); scene.GoalText.enabled = false;
        // The normal camera and a hidden goal camera. After the goal their active states swap
        // (638).
        scene.Tkcams = new[] { Obj("tk2dCamera"), Hidden(Obj("tk2dCamera goal")) };
        foreach (string s in new[] { "Click", "POKE", "POKE1", "Kick", "Crowd", "Fail" }) Sound(s);
        GameObject color = Box("Color", 0, -3); color.GetComponent<BoxCollider>().enabled = false; color.AddComponent<EatScript1>();
        Add<Animator>("Sign").enabled = false;
        GameObject container = Obj("Container"), main = Obj("Main");
        // Four slots at y 3, at x -6, -4.5, -3 and -1.5, as children of Main.
        for (int i = 0; i < 4; i++) Obj("slot", -6 + 1.5f * i, 3, main);
        // Both keys start off-screen at x 12 and send NextBtn and NextBtn1 to the scene. After
        // four picks, Next1 is expected at x 4 (627).
        GameObject next1 = Key("Next1", 12, -2, scene.gameObject, "NextBtn"), next2 = Key("Next2", 12, -3.5f, scene.gameObject, "NextBtn1");
        Sprite("hand").GetComponent<SpriteRenderer>().enabled = false; Obj("frypan"); Sprite("bg");
        GameObject field = Obj("Footballcontain");
        foreach (string n in new[] { "Pool1", "Pool2", "Pool3", "Cage", "char" })
        {
            // Pool1 sits at x 0, the keeper (char) at 3.2, and the rest at -20, out of play. All
            // are pushed to z -6 with 2 x 4 colliders.
            GameObject g = Box(n, n == "Pool1" ? 0 : n == "char" ? 3.2f : -20, 2);
            g.transform.position += new Vector3(0, 0, -6);
            g.GetComponent<BoxCollider>().size = new Vector3(2, 4, 1);
            if (n.StartsWith("Pool")) g.AddComponent<PoolCol>();
            // Only the keeper keeps its collider enabled. The pools and the cage start with theirs
            // off and get a dive tween of 30 degrees that waits to be played.
            if (n == "char") { g.AddComponent<Chracter>(); DOTweenAnimation dive = g.AddComponent<DOTweenAnimation>(); dive.animationType = DOTweenAnimationType.Rotate; dive.endValueV3 = new Vector3(0, 0, 30); dive.autoPlay = false; }
            else g.GetComponent<BoxCollider>().enabled = false;
        }
        // Kick places this needle to set the aim.
        GameObject needle = Obj("meter-niddle (1)", 0, -4);

        Host.Frame();
        // Picks ball 1, so the built pieces later carry the ball1 sprite (626, 639).
        Host.Send(scene.gameObject, "Balss", 1);
        Assert.False(scene.PanelAll.activeSelf);
        for (int i = 0; i < 4; i++) Host.Click(At(color));
        Host.Run(1);
        Assert.Equal(4, container.transform.childCount);
        Assert.Equal("ball1", container.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(4, next1.transform.position.x, 3);
        Host.Click(At(next1)); Host.Run(0.6f);
        // Uses the Unity object's bool conversion, which is false once the object is destroyed.
        Assert.False(next1);
        for (int i = 0; i < 4; i++) Host.Click(At(color));
        Host.Run(1);
        Assert.Equal(8, main.transform.childCount);
        // The eighth piece lands where the fourth did: the second round of four stacks on the same
        // four slots.
        Assert.Equal(At(main.transform.GetChild(3).gameObject), At(main.transform.GetChild(7).gameObject));
        Host.Click(At(next2));
        Assert.Equal("Goal= 1", scene.GoalText.text);
        Host.Run(2);
        Assert.False(main); Assert.All(scene.GoalItems, g => Assert.True(g.activeSelf));
        Assert.False(scene.Tkcams[0].activeSelf); Assert.True(scene.Tkcams[1].activeSelf); Assert.True(scene.GoalText.enabled);
        Assert.Equal("ball1", field.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);

        // Moves the needle to aim, clicks, and checks the goal text 0.5 s later. After 0.8 s more,
        // exactly one ball must sit in the field, and it must be a new one.
        void Kick(float aim, string shown)
        {
            GameObject kicked = field.transform.GetChild(0).gameObject;
            needle.transform.position = new Vector3(aim, -4, 0);
            Host.Click(new Vector3(-8, 4, 0));
            Host.Run(0.5f);
            Assert.Equal(shown, scene.GoalText.text);
            Host.Run(0.8f);
            Assert.Equal(1, field.transform.childCount);
            Assert.NotSame(kicked, field.transform.GetChild(0).gameObject);
        }
        // With the needle at x 2 the kick is expected to miss and play Fail; at x 0, where Pool1
        // sits, it scores.
        Kick(2, "Goal= 0");
        Assert.True(GameObject.Find("Fail").GetComponent<AudioSource>().isPlaying);
        Kick(2, "Goal= 0");
        Kick(0, "Goal= 1");
        // One scoring kick leaves FootballInt at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("FootballInt"));
        Assert.True(GameObject.Find("Crowd").GetComponent<AudioSource>().isPlaying);

        // This list is read only after the sends below, and must hold exactly the scene requests
        // they make, in order.
        var loads = Loads();
        Host.Send(scene.gameObject, "BtnPanels", 2); Host.Frame();
        Obj("P", components: typeof(ScrollRect));
        // The second BtnPanels goes to a newly built Football object with its own P.
        Host.Send(Obj("Football", components: typeof(FootballScene)), "BtnPanels", 1); Host.Frame();
        Assert.Equal(new[] { "0", "1.Selection" }, loads);
        NoErrors();
    }

    // The jelly scene: players carry the fridge trigger (FridgeCollide) on a child, as the new players from Playerinst do.
    static jellyscript JellyScene()
    {
        Obj("P", components: typeof(ScrollRect));
        jellyscript jelly = Add<jellyscript>("Jelly");
        Text coins = Add<Text>("CoinText");
        GameObject coin = Host.Template("coin"); coin.AddComponent<SpriteRenderer>();
        GameObject Player(GameObject g)
        {
            // Each player gets a child "fridge" at its own x with a trigger Collider2D and a
            // FridgeCollide wired to the coin template and the shared CoinText.
            GameObject body = Obj("fridge", g.transform.position.x, 0, g, typeof(Collider2D), typeof(FridgeCollide));
            body.GetComponent<Collider2D>().isTrigger = true;
            body.GetComponent<FridgeCollide>().Coinssss = coin; body.GetComponent<FridgeCollide>().CoinsText = coins;
            return g;
        }
        jelly.AllpLayers = new[] { Player(Hidden(Obj("player0"))) };
        jelly.Playerinst = new[] { Player(Host.Template("new player")) };
        jelly.Playerinst[0].transform.position = new Vector3(3, 0, 0);
        // Holds a single null until the first frame. 709 expects it then to hold AllpLayers[0],
        // made active.
        jelly.Player = new List<GameObject> { null };
        jelly.PlayerPanel = Hidden(Obj("PlayerPanel"));
        jelly.Scenessss = Enumerable.Range(0, 7).Select(i => Hidden(Sprite("background" + i))).ToArray();
        jelly.Snowww = Obj("Snow");
        jelly.Scenebuttons = Enumerable.Range(0, 7).Select(i => Obj("scene button" + i, components: typeof(Button))).ToArray();
        for (int i = 0; i < 7; i++)
        {
            // The copy is needed because a for loop's i is one variable shared by every lambda.
            // Capturing i would make each button call PanelBtn(7).
            int n = i;
            Button b = jelly.Scenebuttons[i].GetComponent<Button>();
            b.onClick.AddListener(() => jelly.PanelBtn(n));
            // Only buttons 0 and 6 start enabled. Button.Press checks enabled, so pressing any
            // other button does nothing.
            b.enabled = i == 0 || i == 6;
        }
        for (int i = 1; i <= 5; i++) Sprite("Lock" + i);
        Obj("ChildObj", -2, 0); Obj("Coins", -7, 4); Sound("CoinSound");
        return jelly;
    }

    [Fact]
    public void JellyFridge_ThingsEarnCoinsTag1BringsANewPlayerAndCoinsUnlockBackgrounds()
    {
        Ads();
        // Coins are read from the LevelNumber pref, so the display starts at "Coin=999".
        PlayerPrefs.SetInt("LevelNumber", 999);
        jellyscript jelly = JellyScene();
        Text coins = GameObject.Find("CoinText").GetComponent<Text>();
        Host.Frame();
        Assert.True(jelly.AllpLayers[0].activeSelf); Assert.Same(jelly.AllpLayers[0], jelly.Player[0]);
        Assert.Equal("Coin=999", coins.text);
        Assert.True(jelly.Scenessss[0].activeSelf); Assert.False(jelly.Snowww.activeSelf);

        // Spawns a falling thing at (0, 2.5) with an optional tag and lets 2 s pass. Each drop is
        // expected to add one coin to the text and to LevelNumber.
        void Drop(string tag) { GameObject g = Obj("thing", 0, 2.5f, null, typeof(Collider2D), typeof(Rigidbody2D)); if (tag != null) g.tag = tag; Host.Run(2); }
        Drop(null);
        Assert.Equal("Coin=1000", coins.text); Assert.Equal(1000, PlayerPrefs.GetInt("LevelNumber"));
        Assert.True(GameObject.Find("CoinSound").GetComponent<AudioSource>().isPlaying);
        // At 1000 coins, button 1 is still disabled. It is enabled only after the Tag1 drop at
        // 1001, which also brings a second, active player and removes Lock1 but not Lock2.
        Assert.False(jelly.Scenebuttons[1].GetComponent<Button>().enabled);
        Drop("Tag1");
        Assert.Equal("Coin=1001", coins.text);
        Assert.Equal(2, jelly.Player.Count); Assert.True(jelly.Player[1].activeInHierarchy);
        Assert.True(jelly.Scenebuttons[1].GetComponent<Button>().enabled); Assert.Null(GameObject.Find("Lock1"));
        Assert.NotNull(GameObject.Find("Lock2"));

        Host.Send(jelly.gameObject, "PanelEnab");
        // After 2.6 s the panel shows, every player is hidden and the scroll view is reset to 0.
        Host.Run(2.6f);
        Assert.True(jelly.PlayerPanel.activeSelf); Assert.All(jelly.Player, p => Assert.False(p.activeSelf));
        Assert.Equal(0, GameObject.Find("P").GetComponent<ScrollRect>().verticalNormalizedPosition);
        // Button 2 is still disabled, so this press leaves background 0 showing.
        jelly.Scenebuttons[2].GetComponent<Button>().Press();
        Assert.True(jelly.Scenessss[0].activeSelf); Assert.False(jelly.Scenessss[2].activeSelf);
        jelly.Scenebuttons[1].GetComponent<Button>().Press();
        Assert.True(jelly.Scenessss[1].activeSelf); Assert.False(jelly.Scenessss[0].activeSelf);
        jelly.Scenebuttons[6].GetComponent<Button>().Press();
        Assert.True(jelly.Scenessss[6].activeSelf); Assert.False(jelly.Scenessss[1].activeSelf); Assert.True(jelly.Snowww.activeSelf);

        var loads = Loads();
        Host.Send(jelly.gameObject, "CrossButton");
        // CrossButton undoes PanelEnab: players active again, panel hidden.
        Assert.All(jelly.Player, p => Assert.True(p.activeSelf)); Assert.False(jelly.PlayerPanel.activeSelf);
        Host.Frame();
        // The rebuilt scene must come up with the last choice (background 6 with snow) and 1001
        // coins.
        jelly = JellyScene(); Host.Frame();
        Assert.True(jelly.Scenessss[6].activeSelf); Assert.True(jelly.Snowww.activeSelf);
        Assert.Equal("Coin=1001", GameObject.Find("CoinText").GetComponent<Text>().text);
        Host.Send(jelly.gameObject, "Home"); Host.Frame();
        Host.Send(JellyScene().gameObject, "Reply"); Host.Frame();
        // Taken before CrossButton, the list must end up exactly these three requests, in this
        // order.
        Assert.Equal(new[] { "0", "1.Selection", "15" }, loads);
        NoErrors();
    }

    [Fact]
    public void RoomCleaning_TrashIntoTheBinThenCleanerAndTowelClearTheSpots()
    {
        Ads();
        Cleaning cleaning = Add<Cleaning>("Cleaning"); cleaning.b_bg = Sprite("b_bg"); Add<Text>("TextK");
        Add<ParticleSystem>("Hit"); Add<ParticleSystem>("PS"); Sound("TS"); Sound("Outstanding"); Sound("P");
        foreach (string n in new[] { "hand", "hand1", "hand2", "hand3", "hand4", "hand5" }) Sprite(n).GetComponent<SpriteRenderer>().enabled = false;
        GameObject bin = Trigger(Box("bin", 5, -4), 1.5f); bin.AddComponent<Coliision>();
        // Ten Dust-tagged trash boxes in a row at y -1, from x -7 in steps of 1.5.
        GameObject[] trash = Enumerable.Range(0, 10).Select(i => Box("trash", -7 + 1.5f * i, -1, tag: "Dust")).ToArray();
        foreach (GameObject t in trash) { t.AddComponent<Animator>(); t.AddComponent<Rigidbody>().isKinematic = true; t.AddComponent<DragNew>(); }
        // Both tools start off-screen at x -12 and are expected to slide in later.
        GameObject cleaner = Box("Cleaner", -12, 1), towel = Box("towel", -12, -1);
        cleaner.AddComponent<DragNew>(); towel.AddComponent<DragNew>();
        SpriteRenderer[] spots = new[] { Sprite("dust", -4, 3), Sprite("web1", -1, 3), Sprite("web2", 1.5f, 3), Sprite("wdust1", -3, -2), Sprite("wdust2", 0, -2) }.Select(g => g.GetComponent<SpriteRenderer>()).ToArray();
        GameObject next = Key("next", 6, 3, cleaning.gameObject, "Next");
        // The next key starts invisible and unclickable until the spots are clean.
        next.GetComponent<SpriteRenderer>().enabled = false; next.GetComponent<BoxCollider>().enabled = false;
        Host.Frame();

        // A drop away from the bin sends the trash back to its start (-7, -1) and plays no click.
        Host.Drag(At(trash[0]), new Vector3(0, -3, 0)); Host.Run(0.5f);
        Assert.Equal(new Vector3(-7, -1, 0), At(trash[0]));
        Assert.Empty(Shots());
        for (int i = 0; i < 10; i++)
        {
            Host.Drag(At(trash[i]), At(bin)); Host.Run(0.8f);
            Assert.False(trash[i]);
            // After the ninth item and 3 more seconds, the bin must still be at x 5. It moves to 8
            // only after the tenth item (777).
            if (i == 8) { Host.Run(3); Assert.Equal(5, bin.transform.position.x); }
        }
        Assert.Equal(10, Shots().Count(s => s == "click"));
        Assert.True(GameObject.Find("Hit").GetComponent<ParticleSystem>().isPlaying);
        Host.Run(3.1f);
        Assert.Equal(8, bin.transform.position.x, 3); Assert.Equal(3, cleaner.transform.position.x, 3);

        // Presses on the tool, moves to each listed spot in turn and holds there for 205 frames,
        // then releases.
        void Rub(GameObject tool, params int[] spotIndexes)
        {
            Host.PointerDown(Host.ScreenOf(At(tool))); Host.Frame();
            foreach (int s in spotIndexes) { Host.PointerMove(Host.ScreenOf(At(spots[s].gameObject))); Host.Frames(205); }
            Host.PointerUp(); Host.Frame();
        }
        Rub(cleaner, 0, 1);
        // After the release the cleaner is expected back at (3, 1, 0), with spots 0 and 1 fully
        // transparent.
        Assert.Equal(new Vector3(3, 1, 0), At(cleaner));
        Assert.True(spots[0].color.a <= 0); Assert.True(spots[1].color.a <= 0);
        Assert.Equal(Vector3.zero, GameObject.Find("hand1").transform.localScale);
        Rub(cleaner, 2); Host.Run(1.1f);
        Assert.True(spots[2].color.a <= 0);
        // Clearing the third spot sends the cleaner away to x 8 and brings the towel to 3.76
        // within 1.1 s.
        Assert.Equal(8, cleaner.transform.position.x, 3); Assert.Equal(3.76f, towel.transform.position.x, 3);
        Assert.False(next.GetComponent<SpriteRenderer>().enabled);
        Rub(towel, 3, 4);
        Assert.True(spots[3].color.a <= 0); Assert.True(spots[4].color.a <= 0);
        // The next key appears only once the towel has cleared spots 3 and 4.
        Assert.True(next.GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("Outstanding").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("PS").GetComponent<ParticleSystem>().isPlaying);
        Host.Run(1.1f);
        Assert.Equal(8, towel.transform.position.x, 3);
        var loads = Loads();
        Host.Click(At(next));
        Assert.Equal(new[] { "1" }, loads);
        NoErrors();
    }

    [Fact]
    public void Supermarket_FourMarkedItemsGoIntoTheCartAndAreTickedOff()
    {
        Ads();
        // The grid, cart and keys are children of the main camera, so they stay in view as it
        // pans.
        GameObject cam = Camera.main.gameObject;
        ShoppingManager shop = Add<ShoppingManager>("ShopManager");
        // Ten shelf items at y 1.5, at x -6, -4, and so on up to 12, each with a sprite named
        // after itself.
        shop.ShoppingItems = Enumerable.Range(0, 10).Select(i => Sprite("item" + i, -6 + 2 * i, 1.5f)).ToList();
        foreach (GameObject g in shop.ShoppingItems) g.GetComponent<SpriteRenderer>().sprite = Art(g.name);
        shop.GridItems = Enumerable.Range(0, 4).Select(i => Sprite("list" + i, -8, 4 - i, cam)).ToList();
        shop.Charcters = new List<GameObject> { Obj("char-1", components: typeof(Animator)) };
        Obj("char-8", components: typeof(Animator));
        shop.MoveCamera = cam;
        GameObject cart = Trigger(Box("cart", -5, -3, cam), 2);
        cart.GetComponent<BoxCollider>().enabled = false;
        ShopDetection detection = cart.AddComponent<ShopDetection>();
        // Four hidden in-cart pictures. The k-th becomes active with the sprite of the k-th marked
        // item (851, 852).
        for (int i = 0; i < 4; i++) Hidden(Sprite("in cart" + i, -5.5f + i * 0.3f, -3, cart));
        detection.NextBt = Hidden(Key("NextBt", 6, -3, shop.gameObject, "NextClick", cam));
        detection.WorkDonePt = Hidden(Obj("WorkDone"));
        Add<ParticleSystem>("starParticles");
        GameObject forward = Key("Forward", 7, -4, shop.gameObject, "MoveForward", cam), back = Key("Back", -7, -4, shop.gameObject, "MoveBack", cam);
        back.GetComponent<tk2dButton>().enabled = false;

        Host.Frame();
        // The scene must mark four different items and tag them Shop1 to Shop4 in list order.
        Assert.Equal(4, shop.ShopedIndexs.Distinct().Count());
        for (int k = 0; k < 4; k++)
        {
            Assert.Equal("Shop" + (k + 1), shop.ShoppingItems[shop.ShopedIndexs[k]].tag);
            Assert.Equal("item" + shop.ShopedIndexs[k], shop.GridItems[k].GetComponent<SpriteRenderer>().sprite.name);
        }
        Host.Click(At(forward)); Host.Run(2.2f);
        // Forward pans the camera to x 10.4 in 2.2 s and swaps which key is enabled. Back returns
        // it to 0.
        Assert.Equal(10.4f, cam.transform.position.x, 3);
        Assert.False(forward.GetComponent<tk2dButton>().enabled); Assert.True(back.GetComponent<tk2dButton>().enabled);
        Host.Click(At(back)); Host.Run(2.2f);
        Assert.Equal(0, cam.transform.position.x, 3);
        Assert.True(forward.GetComponent<tk2dButton>().enabled); Assert.False(back.GetComponent<tk2dButton>().enabled);

        GameObject first = shop.ShoppingItems[shop.ShopedIndexs[0]];
        Vector3 shelf = At(first);
        // Dropped below the shelf but away from the cart, the item returns to where it was.
        Host.Drag(shelf, new Vector3(At(first).x, -1, 0));
        Assert.Equal(shelf, At(first)); Assert.False(cart.GetComponent<BoxCollider>().enabled);
        // Items are taken in index order, so the camera only ever pans forward. With the camera at
        // x 0, an item beyond x 8 (index 8 at 10, index 9 at 12) needs a Forward first.
        foreach (int k in Enumerable.Range(0, 4).OrderBy(k => shop.ShopedIndexs[k]))
        {
            GameObject item = shop.ShoppingItems[shop.ShopedIndexs[k]];
            if (At(item).x > cam.transform.position.x + 8) { Host.Click(At(forward)); Host.Run(2.2f); }
            Host.Drag(At(item), At(cart));
            Assert.True(cart.transform.GetChild(k).gameObject.activeSelf);
            Assert.Equal(item.GetComponent<SpriteRenderer>().sprite, cart.transform.GetChild(k).GetComponent<SpriteRenderer>().sprite);
            Assert.False(shop.GridItems[k].activeSelf); Assert.False(item.GetComponent<SpriteRenderer>().enabled);
        }
        Assert.True(GameObject.Find("starParticles").GetComponent<ParticleSystem>().isPlaying);
        Host.Frame();
        // WorkDone shows on the next frame; the next key follows only after 3 s with the very_good
        // sound.
        Assert.True(detection.WorkDonePt.activeSelf); Assert.False(detection.NextBt.activeSelf);
        Host.Run(3);
        Assert.True(detection.NextBt.activeSelf); Assert.Contains("very_good", Shots());
        var loads = Loads();
        Host.Click(At(detection.NextBt));
        Assert.Equal(new[] { "4" }, loads);
        NoErrors();
    }

    [Fact]
    public void CartContainer_TakesFourShop1ItemsThenShowsNext()
    {
        GameObject box = Trigger(Box("container", 3, -1), 2); box.AddComponent<CartCollision>();
        GameObject next = Sprite("next", 9, 3); Sprite("hand");
        // Five toys at y 2, from x -6 in steps of 1.5. The first four are tagged Shop1, the fifth
        // Shop2.
        GameObject[] items = Enumerable.Range(0, 5).Select(i => Box("toy", -6 + 1.5f * i, 2, tag: i < 4 ? "Shop1" : "Shop2")).ToArray();
        foreach (GameObject g in items) { g.AddComponent<DragNew1>(); g.AddComponent<Animator>(); g.AddComponent<_2dxFX_Shiny_Reflect>(); }
        Host.Frame();
        Host.Drag(At(items[4]), At(box)); Host.Run(0.6f);
        // The Shop2 toy is refused: it goes back to (0, 2) and stays draggable.
        Assert.Equal(new Vector3(0, 2, 0), At(items[4])); Assert.NotNull(items[4].GetComponent<DragNew1>());
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(9, next.transform.position.x);
            Host.Drag(At(items[i]), At(box)); Host.Run(0.6f);
            Assert.Null(items[i].GetComponent<DragNew1>()); Assert.Null(items[i].GetComponent<Animator>());
            Assert.False(items[i].GetComponent<BoxCollider>().enabled);
            // Each accepted toy loses its drag and animator, stops colliding and settles at y
            // -1.24.
            Assert.Equal(-1.24f, At(items[i]).y, 3);
        }
        Host.Run(1.1f);
        // 1.1 s after the fourth toy, next moves in from x 9 to 4.07 and the hand hint hides.
        Assert.Equal(4.07f, next.transform.position.x, 3);
        Assert.False(GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(4, Shots().Count(s => s == "click"));
        NoErrors();
    }

    [Fact]
    public void CashRegister_ItemsAreRungUpPackedAndTheChangeIsPaidWithCoins()
    {
        Ads();
        // The fixed seed fixes the random picks that the later numbers rely on: three items, a
        // bill of 8 and a payment of 10.
        Random.InitState(1);
        CashRegistry cash = Add<CashRegistry>("CashRegistry");
        cash.Charactersss = new[] { Art("customer0"), Art("customer1"), Art("customer2") };
        cash.ShopItems = Enumerable.Range(0, 20).Select(i => Art("goods" + i)).ToArray();
        GameObject item = cash.Item = Host.Template("goods");
        item.tag = "Price"; item.transform.position = new Vector3(-3, -1, 0);
        item.AddComponent<SpriteRenderer>(); item.AddComponent<DragNew1>(); item.GetComponent<BoxCollider>().enabled = false;
        cash.Chrac = Host.Template("customer"); cash.Chrac.AddComponent<SpriteRenderer>();
        cash.TagText = Add<Text>("TagText"); cash.TagText.enabled = false;
        cash.HandIndi = Sprite("HandIndi"); Sprite("finger", 0, 0, cash.HandIndi);
        GameObject Coin(GameObject g, string tag) { g.tag = tag; g.AddComponent<SpriteRenderer>(); g.AddComponent<DragNew1>(); return g; }
        // The wallet is a hidden 2 x 2 trigger. Its WalletCollide is given the 1, 2 and 5 coin
        // templates.
        cash.Wallet = Hidden(Trigger(Box("Wallet", 0, 2), 2));
        cash.Wallet.AddComponent<WalletCollide>().Rupess = new[] { Coin(Host.Template("coin1"), "1Rupee"), Coin(Host.Template("coin2"), "2Rupee"), Coin(Host.Template("coin5"), "5Rupee") };
        cash.Reciept = Host.Template("receipt"); cash.Beg = Host.Template("bag");
        Calculator calc = Add<Calculator>("cal");
        // key0 to key4 are calc's only children, so GetChild(price) at 935 finds the key for a
        // price from 0 to 4. They start disabled. The test sends Digits with a value itself rather
        // than clicking them.
        for (int i = 0; i < 5; i++) Key("key" + i, -8 + i, -4, calc.gameObject, "Digits", calc.gameObject).GetComponent<tk2dButton>().enabled = false;
        calc.CalScreen = Add<Text>("CalScreen"); calc.BillText = Add<Text>("Bill"); calc.BillText1 = Add<Text>("Bill1");
        calc.WalletAmount = Add<Text>("WalletAmount"); calc.RemainingBalancetext = Add<Text>("Rem");
        calc.Valuesss = new List<float>(); calc.Paisay = new[] { Host.Template("note10"), Host.Template("note20") };
        Key("Plus", -2, -4, calc.gameObject, "Digits").GetComponent<tk2dButton>().enabled = false;
        GameObject total = Key("Total", -1, -4, calc.gameObject, "TotalAll");
        total.GetComponent<tk2dButton>().enabled = false;
        Sprite("HandNew"); Obj("HandNew1", components: new[] { typeof(SpriteRenderer), typeof(Animator) });
        Obj("Belt", components: typeof(Animator)); GameObject customers = Obj("ChracObj", 6, 0);
        GameObject pack = Trigger(Box("Pack", 6, -1), 1.5f); pack.AddComponent<packCollide>();
        Sound("click_1"); Sound("click-2");
        GameObject tray = Obj("Tray", 0, -6, null, typeof(AudioSource));
        GameObject sounds = Obj("Sounds");
        for (int i = 0; i < 6; i++) Obj("praise" + i, 0, 0, sounds, typeof(AudioSource));
        string[] anchors = { "One", "Two", "Five" }, tags = { "1Rupee", "2Rupee", "5Rupee" };
        GameObject[] coins = new GameObject[3];
        // The tray holds a 1, a 2 and a 5 coin, each above its anchor (One, Two, Five) at y -6.
        for (int i = 0; i < 3; i++) { Obj(anchors[i], -3 + 1.5f * i, -6, tray); coins[i] = Coin(Box("coin", -3 + 1.5f * i, -6, tray), tags[i]); }

        Host.Frame();
        Assert.Equal(1, customers.transform.childCount);
        float bill = 0;
        int rung = 0;
        // Each pass waits 3.1 s for the next item and stops once the wallet shows.
        for (Host.Run(3.1f); !cash.Wallet.activeSelf; Host.Run(3.1f))
        {
            int price = cash.Price;
            GameObject goods = GameObject.FindGameObjectWithTag("Price"), key = calc.transform.GetChild(price).gameObject;
            Assert.Equal(price + "$", cash.TagText.text); Assert.True(cash.TagText.enabled);
            Assert.True(key.GetComponent<tk2dButton>().enabled); Assert.Equal(At(key), At(cash.HandIndi));
            // Before the price is rung up, a drop on the pack is refused and the goods stay.
            Host.Drag(At(goods), At(pack));
            Assert.NotNull(goods);
            Host.Send(calc.gameObject, "Digits", price);
            Assert.Equal("" + price, calc.CalScreen.text); Assert.False(key.GetComponent<tk2dButton>().enabled);
            Assert.True(GameObject.Find("Plus").GetComponent<tk2dButton>().enabled); Assert.Equal(At(GameObject.Find("Plus")), At(cash.HandIndi));
            // Digits 13 works as plus: it adds the typed price to the bill and clears the screen
            // to "0".
            Host.Send(calc.gameObject, "Digits", 13);
            bill += price; rung++;
            Assert.Equal("Bill : " + bill, calc.BillText.text); Assert.Equal("0", calc.CalScreen.text);
            Host.Run(0.6f);
            Assert.Equal(3.78f, At(pack).x, 3);
            Host.Drag(At(goods), At(pack));
            // The pack moves to x 3.78 in 0.6 s, and this second drop on it takes the goods away.
            Assert.False(goods);
        }
        Assert.Equal(3, rung);

        Assert.Equal("Bill : 8", calc.BillText.text);
        Assert.Equal("Amount:10", calc.WalletAmount.text); Assert.True(calc.WalletAmount.enabled);
        // Total turns the payment of 10 against the bill of 8 into "Rem:2" and raises the tray to
        // y -1.8.
        Host.Click(At(total)); Host.Run(1.1f);
        Assert.Equal("Rem:2", calc.RemainingBalancetext.text);
        Assert.Equal(-1.8f, tray.transform.position.y, 3);
        Host.Drag(At(coins[0]), At(cash.Wallet));
        Assert.False(coins[0]); Assert.Equal("Rem:1", calc.RemainingBalancetext.text);
        foreach (GameObject big in new[] { coins[2], coins[1] })
        {
            Vector3 from = At(big);
            Host.Drag(from, At(cash.Wallet));
            // With 1 still owed, the 5 and 2 coins are refused and return to where they were.
            Assert.Equal(from, At(big));
        }
        Assert.Equal("Rem:1", calc.RemainingBalancetext.text);
        GameObject another = GameObject.Find("coin1(Clone)");
        // The used 1 coin is replaced by a new one at the One anchor.
        Assert.Equal(At(GameObject.Find("One")), At(another));
        Host.Drag(At(another), At(cash.Wallet));
        Assert.Equal("Rem:0", calc.RemainingBalancetext.text);
        Host.Frame();
        Assert.Equal("receipt(Clone)", cash.Wallet.transform.GetChild(0).name);
        Host.Run(2.1f);
        Assert.False(cash.Wallet.activeSelf); Assert.Equal("Bill : 0", calc.BillText.text);
        // The receipt goes into the wallet on the next frame. 2.1 s later the wallet closes, the
        // bill resets and the customer gets a bag.
        Assert.Equal("bag(Clone)", customers.transform.GetChild(0).GetChild(0).name);
        Host.Run(3.1f);
        Assert.Equal(1, customers.transform.childCount); Assert.Equal(0, calc.TotalSum);
        Host.Run(3.1f);
        Assert.True(cash.TagText.enabled); Assert.NotNull(GameObject.FindGameObjectWithTag("Price"));

        // Plus with nothing typed adds nothing, and a typed point reads the same on a device with comma decimals.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE uses a comma as the decimal separator, so a point typed on the calculator must not
        // be parsed by the current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Host.Send(calc.gameObject, "Digits", 13);
            Assert.Equal(0, calc.TotalSum);
            // Typing the price, 12, 5 and then plus must add price + 0.5: for a price of 3, "3.5"
            // gives 3.5.
            foreach (int key in new[] { cash.Price, 12, 5, 13 }) Host.Send(calc.gameObject, "Digits", key);
            Assert.Equal(cash.Price + 0.5f, calc.TotalSum);
        }
        finally { CultureInfo.CurrentCulture = culture; }
        NoErrors();
    }
}

/*
 * Drives the menu screens (main menu, selection hub, activity and hand menus, super-slime menu,
 * loading scene and home button) through the simulated Host. Each test builds the screen's objects
 * by hand, starts a frame, presses keys, clicks or sends the button messages the screens receive.
 * It then checks GameManager flags, PlayerPrefs values, the last banner's state and the scene
 * names gathered by the list from Loads. Press and Back rebuild a fresh screen for each action, so
 * one list can record a sequence of loads such as "25", "25", "5", "26".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// The most recently created banner, so each test's checks see the banner its own screen asked
    /// for.
    /// </summary>
    static BannerView Banner { get { return BannerView.Last; } }
    static GameManager Game { get { return GameManager.Instance; } }

    static GameObject[] Many(int count, string name, params Type[] components)
    {
        // Names follow the "Button (0)" pattern up to count - 1; for example, Many(13, ...) ends
        // at "Button (12)".
        return Enumerable.Range(0, count).Select(i => Obj(name + " (" + i + ")", components: components)).ToArray();
    }

    static tk2dButton Button(string name, float x, float y, GameObject target, string message)
    {
        tk2dButton button = Box(name, x, y).AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return button;
    }

    static AudioSource Music() { AudioSource music = Sound("BGS"); music.gameObject.AddComponent<BGDont>(); return music; }

    // The persistent ads object with the bottom banner that an earlier screen left shown.
    static void AdsWithBanner() { Ads(); Host.Frame(); ElneRexAds.ShowBanner(ElneRexAds.BannerPosition.BottomSmart); }

    // Builds a menu scene, starts it and sends it one button message; the next frame loads what it asks for.
    static void Press(Func<GameObject> menu, string method, object arg = null) { GameObject m = menu(); Host.Frame(); Host.Send(m, method, arg); Host.Frame(); }

    /// <summary>
    /// Escape after start triggers the screen's back action; the activity, hand and super-slime
    /// menus are each expected to load "14".
    /// </summary>
    static void Back(Func<GameObject> menu) { menu(); Host.Frame(); Host.PressKey(KeyCode.Escape); }

    static GameObject Hub()
    {
        selectionscript hub = Obj("Selection").AddComponent<selectionscript>();
        hub.CText = Obj("Coins", components: typeof(Text)).GetComponent<Text>();
        hub.Luck = Obj("Luck", components: typeof(Text)).GetComponent<Text>();
        hub.Luck.enabled = false;
        hub.PopUp = Obj("PopUp");
        hub.PopUp.SetActive(false);
        // Thirteen buttons and thirteen wheel objects, whose colliders start off; SpinBtn is
        // expected to enable all thirteen.
        hub.AllBtnss = Many(13, "Button", typeof(Button));
        hub.AllObjects = Many(13, "Object", typeof(BoxCollider));
        foreach (GameObject o in hub.AllObjects) o.GetComponent<BoxCollider>().enabled = false;
        hub.Wheel = Obj("Wheel");
        hub.MainSelectionObj = Obj("MainSelection");
        hub.SelectionItems = Many(3, "Page");
        foreach (GameObject page in hub.SelectionItems) page.SetActive(false);
        hub.CoinsText = Many(6, "Price");
        hub.b_bg = Sprite("b_bg");
        hub.b_bg.GetComponent<SpriteRenderer>().enabled = false;
        Obj("PANEL", components: typeof(ScrollRect));
        return hub.gameObject;
    }

    static GameObject Activity()
    {
        ActivitySelection menu = Obj("ActivitySelection").AddComponent<ActivitySelection>();
        menu.OneActivity = Many(2, "Activity");
        menu.MagnetBubble = Many(2, "Magnet");
        menu.MagnetBubble[0].SetActive(false);
        menu.RemainActivities = Many(2, "Remain");
        menu.Watermelon = Obj("Watermelon");
        menu.Watermelon.SetActive(false);
        menu.Items = Obj("Items");
        menu.Psts = new List<Vector2> { new Vector2(1, -2), new Vector2(0.8f, 0.8f) };
        Obj("BubbleScene");
        return menu.gameObject;
    }

    static GameObject Hand() { return Obj("HandActivitySelection", components: typeof(HandActivitySelection)); }

    static GameObject SuperSlime()
    {
        SuperSlimeSelection menu = Obj("SuperSlimeSelection").AddComponent<SuperSlimeSelection>();
        menu.Items = Many(12, "Item", typeof(tk2dButton));
        // Items 0 and 1 stay enabled. Items 2 to 11 start disabled and line up with Locks 0 to 9,
        // the pairing the unlock test checks as Items[i + 2] and Locks[i].
        foreach (GameObject item in menu.Items.Skip(2)) item.GetComponent<tk2dButton>().enabled = false;
        menu.Locks = Many(10, "Lock");
        return menu.gameObject;
    }

    [Fact]
    public void MainMenuStartsAndItsButtonsWork()
    {
        List<string> loads = Loads();
        AdsWithBanner();
        AudioSource music = Music();
        music.volume = 0.3f;
        GameObject menuObject = Obj("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.Consentt = Obj("Consent");
        menu.ExitPopupp = Obj("ExitPopup");
        menu.ExitPopupp.transform.localScale = Vector3.zero;
        menu.b_bg = Sprite("b_bg");
        tk2dButton play = Button("play", 0, -2, menuObject, "Next"), privacy = Button("privacy-policy", 4, -3, menuObject, "P");
        play.enabled = privacy.enabled = false;
        tk2dButton accept = Button("Acc", 0, -4, menuObject, "Accept");

        Host.Frame();
        Assert.True(music.isPlaying);
        // Starting the menu is expected to raise the music from 0.3 to full volume.
        Assert.Equal(1f, music.volume);
        // A first launch waits for the user's consent.
        Assert.Equal(0, PlayerPrefs.GetInt("Consent"));
        Assert.True(menu.Consentt.activeSelf);
        Assert.False(play.enabled || privacy.enabled);
        Assert.True(Banner.shown);
        Host.Run(0.1f);
        // The banner left by the earlier screen is expected to be hidden within 0.1 s.
        Assert.False(Banner.shown);
        Host.Click(accept.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("Consent"));
        Assert.False(accept.enabled);
        Host.Run(1f);
        Assert.False(menu.Consentt.activeSelf);
        // A second after Accept, the consent popup closes and play and privacy become usable.
        Assert.True(play.enabled && privacy.enabled);
        Host.Run(1f);
        Assert.False(menu.b_bg.GetComponent<SpriteRenderer>().enabled);
        Assert.Single(Host.SceneObjects, g => g.name == "AMenu");

        Host.PressKey(KeyCode.Escape);
        Host.Run(1f);
        // Escape grows the exit popup to full scale and disables the menu buttons, so the play
        // click right after loads nothing.
        Assert.Equal(1f, menu.ExitPopupp.transform.localScale.x, 3);
        Assert.False(play.enabled || privacy.enabled);
        Host.Click(play.transform.position);
        Assert.Empty(loads);
        Host.Send(menuObject, "ExitBtns", 2);
        Host.Run(1f);
        // ExitBtns 2 and 3 each shrink the popup back and re-enable the buttons; ExitBtns 1 asks
        // the host to quit.
        Assert.Equal(0f, menu.ExitPopupp.transform.localScale.x, 3);
        Assert.True(play.enabled && privacy.enabled);
        Host.PressKey(KeyCode.Escape);
        Host.Run(1f);
        Host.Send(menuObject, "ExitBtns", 3);
        Host.Run(1f);
        Assert.Equal(0f, menu.ExitPopupp.transform.localScale.x, 3);
        Assert.True(play.enabled && privacy.enabled);

        Host.Send(menuObject, "ExitBtns", 1);
        Assert.Equal(1, Host.Quits);
        Host.Click(privacy.transform.position);
        Assert.Single(Host.OpenedUrls);
        Host.Click(play.transform.position);
        Assert.Equal(new[] { "14" }, loads);
        // The music object is expected to survive the load, and only one AMenu is expected to
        // exist.
        Assert.True(AMenu.mInstance != null && music != null);
        Assert.Single(Host.SceneObjects, g => g.name == "AMenu");
        NoErrors();
    }

    [Fact]
    public void HubStartsAndSelectsSlimes()
    {
        List<string> loads = Loads();
        Ads();
        AudioSource music = Music();
        Game.WaterMelon = true;
        Game.Background = 3;
        GameObject hub = Hub();
        Text coins = hub.GetComponent<selectionscript>().CText;
        Host.Frame();
        // Starting the hub clears WaterMelon and resets Background to 0, shows "1$", sets the
        // music to 0.3 and shows a bottom banner.
        Assert.False(Game.WaterMelon);
        Assert.Equal(0, Game.Background);
        Assert.Equal("1$", coins.text);
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(AdPosition.Bottom, Banner.position);
        Assert.True(Banner.shown);

        // Selection 7 is expected to set MermaidSlime and Background 2 and to load "2"; 18 swaps
        // it for MagnetMain and loads "5", and 19 sets WaterMelon and loads "33".
        Host.Send(hub, "btnSelect", 7);
        Host.Frame();
        Assert.True(Game.MermaidSlime);
        Assert.Equal(2, Game.Background);
        Assert.Equal("2$", coins.text);
        Press(Hub, "btnSelect", 18);
        Assert.False(Game.MermaidSlime);
        Assert.True(Game.MagnetMain);
        Press(Hub, "btnSelect", 19);
        Assert.True(Game.WaterMelon);
        Assert.Equal(new[] { "2", "5", "33" }, loads);
        Assert.Equal(4, PlayerPrefs.GetInt("MainCoins"));
        NoErrors();
    }

    [Fact]
    public void HubUnlocksSpendCoinsOnlyTheFirstTime()
    {
        List<string> loads = Loads();
        Ads();
        Music();
        PlayerPrefs.SetInt("MainCoins", 600);
        Press(Hub, "btnSelect", 9);
        // From 600 coins, the first selection of 9 leaves 101 and sets Unlock1. Selecting it again
        // while unlocked gives 103 instead of charging again, and 10 and 11 then leave 94 and 85.
        Assert.Equal(101, PlayerPrefs.GetInt("MainCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
        Press(Hub, "btnSelect", 9);
        Assert.Equal(103, PlayerPrefs.GetInt("MainCoins"));
        Press(Hub, "btnSelect", 10);
        Assert.Equal(94, PlayerPrefs.GetInt("MainCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock"));
        Assert.True(Game.SquishyToy);
        Press(Hub, "btnSelect", 11);
        Assert.Equal(85, PlayerPrefs.GetInt("MainCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock2"));
        Assert.Equal(new[] { "25", "25", "5", "26" }, loads);
        NoErrors();
    }

    [Fact]
    public void HubPagesWheelAndBack()
    {
        Ads();
        Music();
        selectionscript hub = Hub().GetComponent<selectionscript>();
        Host.Frame();
        Host.Send(hub.gameObject, "MainSelection", 1);
        Assert.False(hub.MainSelectionObj.activeSelf);
        Assert.True(hub.SelectionItems[0].activeSelf);
        Assert.True(hub.b_bg.GetComponent<SpriteRenderer>().enabled && hub.Luck.enabled);
        Host.Run(2f);
        // Within 2 s both the background and the luck text are expected to fade to alpha 0 or
        // below.
        Assert.True(hub.b_bg.GetComponent<SpriteRenderer>().color.a <= 0 && hub.Luck.color.a <= 0);

        Host.Send(hub.gameObject, "SpinBtn");
        Assert.All(hub.AllObjects, o => Assert.True(o.GetComponent<BoxCollider>().enabled));
        Host.Run(2f);
        // The spin is expected to leave the wheel at 200 degrees after 2 s.
        Assert.Equal(200f, hub.Wheel.transform.rotation.eulerAngles.z, 1);

        Host.Send(hub.gameObject, "MainSelection", 2);
        Assert.True(hub.SelectionItems[1].activeSelf && hub.SelectionItems[2].activeSelf);
        Assert.True(hub.PopUp.activeSelf);
        // While the popup is open, every hub button is disabled; Crosss closes it and enables them
        // all again.
        Assert.All(hub.AllBtnss, b => Assert.False(b.GetComponent<Button>().enabled));
        Host.Run(2.6f);
        Assert.Equal(1f, GameObject.Find("PANEL").GetComponent<ScrollRect>().horizontalNormalizedPosition, 3);
        Host.Send(hub.gameObject, "Crosss");
        Assert.False(hub.PopUp.activeSelf);
        Assert.All(hub.AllBtnss, b => Assert.True(b.GetComponent<Button>().enabled));

        List<string> loads = Loads();
        Host.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "0" }, loads);
        NoErrors();
    }

    [Fact]
    public void ActivityMenuShowsEntriesByTheSlimeFlags()
    {
        Ads();
        Game.WaterMelon = Game.MagnetMain = Game.ToiletBool = Game.FloralSlime = true;
        ActivitySelection menu = Activity().GetComponent<ActivitySelection>();
        Host.Frame();
        Assert.True(menu.Watermelon.activeSelf);
        Assert.All(menu.RemainActivities, o => Assert.False(o.activeSelf));
        Assert.True(menu.MagnetBubble[0].activeSelf && !menu.MagnetBubble[1].activeSelf);
        Assert.All(menu.OneActivity, o => Assert.False(o.activeSelf));
        Assert.Null(GameObject.Find("BubbleScene"));
        // With MagnetMain set, Items is expected to take the first Psts entry: position (1, -2)
        // and scale 0.8.
        Assert.Equal(new Vector2(1, -2), (Vector2)menu.Items.transform.position);
        Assert.Equal(0.8f, menu.Items.transform.localScale.x);
        Assert.Equal(AdPosition.Bottom, Banner.position);
        Assert.True(Banner.shown);
        NoErrors();
    }

    [Fact]
    public void ActivityMenuWithoutFlagsKeepsItsEntriesAndLoadsItsLevels()
    {
        List<string> loads = Loads();
        AdsWithBanner();
        // With ShowAds1 set to 1, the activity menu is expected to hide the banner the earlier
        // screen left shown.
        PlayerPrefs.SetInt("ShowAds1", 1);
        ActivitySelection menu = Activity().GetComponent<ActivitySelection>();
        Host.Frame();
        Assert.False(Banner.shown);
        Assert.False(menu.Watermelon.activeSelf || menu.MagnetBubble[0].activeSelf);
        Assert.True(menu.MagnetBubble[1].activeSelf && menu.RemainActivities.All(o => o.activeSelf) && menu.OneActivity.All(o => o.activeSelf));
        Assert.NotNull(GameObject.Find("BubbleScene"));

        // Level 2 loads "7" directly, while Level 1 reaches scene 7 through LoadingScene, as the
        // loading test checks.
        Host.Send(menu.gameObject, "Level", 2);
        Host.Frame();
        foreach (int level in new[] { 3, 4, 5 }) Press(Activity, "Level", level);
        Press(Activity, "Level1", 3);
        Back(Activity);
        Assert.Equal(new[] { "7", "13", "29", "25", "36", "14" }, loads);
        NoErrors();
    }

    [Fact]
    public void LoadingSceneFadesInThenLoadsTheSceneAskedFor()
    {
        List<string> loads = Loads();
        Ads();
        LoadingScene.SceneNumber = 0;
        Press(Activity, "Level", 1);
        Assert.Equal(7, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene" }, loads);

        GameObject fade = Obj("LoadingCanvas", components: typeof(FadeScreen));
        Image image = Obj("LoadingImg", parent: Obj("Panel", parent: fade), components: typeof(Image)).GetComponent<Image>();
        Image inner = Obj("Image", parent: image.gameObject, components: typeof(Image)).GetComponent<Image>();
        image.color = inner.color = new Color(1, 1, 1, 0);
        Obj("Loading", components: typeof(LoadingScene));
        // Within 1.1 s both fade images reach full alpha with no new load yet; a further second
        // later the LoadingScene loads the stored scene "7".
        Host.Run(1.1f);
        Assert.Equal(1f, image.color.a);
        Assert.Equal(1f, inner.color.a);
        Assert.Single(loads);
        Host.Run(1f);
        Assert.Equal(new[] { "LoadingScene", "7" }, loads);
        NoErrors();
    }

    [Fact]
    public void HandActivityMenuLoadsItsScenes()
    {
        Host.Reset(12);
        List<string> loads = Loads();
        Ads();
        Game.HandActivityBool = true;
        // Level 2 clears HandActivityBool and loads "11", Level 1 sets it and loads "8", and
        // Level1 2 clears it again and loads "19".
        Press(Hand, "Level", 2);
        Assert.False(Game.HandActivityBool);
        Assert.True(Banner.shown);
        Press(Hand, "Level", 1);
        Assert.True(Game.HandActivityBool);
        Press(Hand, "Level1", 2);
        Assert.False(Game.HandActivityBool);
        Press(Hand, "Ho");
        Back(Hand);
        Assert.Equal(new[] { "11", "8", "19", "1.Selection", "14" }, loads);
        NoErrors();
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(2500, 4)]
    public void SuperSlimeItemsUnlockByLevelNumber(int levelNumber, int unlocked)
    {
        AdsWithBanner();
        // Only a positive level number is stored, so the 0 case runs with no "LevelNumber1" key
        // saved; 2500 is expected to unlock the first four of the ten locked items.
        if (levelNumber > 0) PlayerPrefs.SetInt("LevelNumber1", levelNumber);
        SuperSlimeSelection menu = SuperSlime().GetComponent<SuperSlimeSelection>();
        Host.Frame();
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(i < unlocked, menu.Items[i + 2].GetComponent<tk2dButton>().enabled);
            Assert.Equal(i >= unlocked, menu.Locks[i].activeSelf);
        }
        Assert.False(Banner.shown);
        NoErrors();
    }

    [Fact]
    public void SuperSlimeButtonGivesFeedbackAndLoadsTheSlime()
    {
        List<string> loads = Loads();
        Ads();
        GameObject menu = SuperSlime();
        GameObject bowl = Obj("Bowl3", 2, 1);
        Host.Frame();
        // Btn 3 stores 3 in SuperSlimeInt, plays one click and spawns the hit effect at the Bowl3
        // object's position (2, 1).
        Host.Send(menu, "Btn", 3);
        Assert.Equal(3, Game.SuperSlimeInt);
        Assert.Equal(new[] { "click" }, GameObject.Find("elnerex").GetComponent<AudioSource>().oneShots);
        GameObject hit = GameObject.Find("hit(Clone)");
        Assert.True(hit.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(bowl.transform.position, hit.transform.position);
        // The load of "26" is expected to come between 0.9 s and 1.1 s after the press.
        Host.Run(0.9f);
        Assert.Empty(loads);
        Host.Run(0.2f);
        Assert.Equal(new[] { "26" }, loads);

        Press(SuperSlime, "H");
        Back(SuperSlime);
        Assert.Equal(new[] { "26", "1.Selection", "14" }, loads);
        NoErrors();
    }

    [Fact]
    public void HomeButtonPressLoadsTheSelection()
    {
        List<string> loads = Loads();
        GameObject home = Box("Home", 3, 2);
        home.AddComponent<Homebtn>();
        // The button is clicked with no ads object in the scene and is expected to load
        // "1.Selection".
        Host.Click(home.transform.position);
        Assert.Equal(new[] { "1.Selection" }, loads);
        NoErrors();
    }
}

/*
 * Exercises the game's scene scripts through Host: each test builds a small scene from GameObjects
 * and components, advances it with Host.Frame, Run or Frames, and drives it with messages, clicks
 * and pointer events. It then asserts on component state, PlayerPrefs, scene loads, opened URLs
 * and recorded ad and Android calls. The static builders NameWheel, FlappyScene, CanvasReward and
 * Tk2dReward return tuples of the parts a test needs, so assertions reach them directly. Static ad
 * state such as AdsManager.instance and the ready flags on the ad classes is set inside the tests
 * themselves. Every test closes with NoErrors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class WheelFlappyAdsTests : Play
{
    /// <summary>
    /// Writes a private instance field by reflection, for fields the tests cannot assign directly
    /// such as the bird's FlappSprites; a misspelled name makes GetField return null, and the
    /// SetValue call then throws a NullReferenceException.
    /// </summary>
    static void SetField(object target, string field, object value) { target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value); }

    // The name wheel scene: four name fields, the wheel's text, the wheel, the "BTS" sound and "Button", which selects on the wheel.
    static (GameObject play, Text[] names, tk2dTextMesh wheelText, AudioSource bts, SpinWheel spin, tk2dButton button) NameWheel()
    {
        GamePlay play = Obj("GamePlay", components: typeof(GamePlay)).GetComponent<GamePlay>();
        // The four Text fields are stored in play.aaa in the order One to Four, the same order the
        // first test uses to pair names[i] with the message named fields[i].
        play.aaa = new[] { "One", "Two", "Three", "Four" }.Select(n => Obj(n, components: typeof(Text)).GetComponent<Text>()).ToArray();
        play.Text = Obj("WheelText");
        // The label is placed under play.Text; the first test expects each sent name to appear in
        // its text.
        tk2dTextMesh wheelText = Obj("Label", parent: play.Text, components: typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
        // SpinWheel and WheelGame share one object. The four placeholder prizes are expected to be
        // replaced, in order, by the typed names.
        SpinWheel spin = Obj("Wheel", components: new[] { typeof(SpinWheel), typeof(WheelGame) }).GetComponent<SpinWheel>();
        spin.prize = new List<string> { "1", "2", "3", "4" };
        // The button at (0, -3) sends the message Select to the wheel object; after Host.Reset(4)
        // the first test expects its click to load "5".
        tk2dButton button = Box("Button", 0, -3).AddComponent<tk2dButton>();
        button.targetObject = spin.gameObject;
        button.messageName = "Select";
        return (play.gameObject, play.aaa, wheelText, Sound("BTS"), spin, button);
    }

    [Fact]
    public void NameWheel_TypedNamesFillTheWheelAndEnableTheButtonThatLoadsTheNextScene()
    {
        Host.Reset(4);
        List<string> loads = Loads();
        var wheel = NameWheel();
        // One frame runs before anything is typed, so the button is checked while all four fields
        // are empty.
        Host.Frame();
        Assert.False(wheel.button.enabled);
        string[] typed = { "Ann", "Ben", "Cat", "Dan" }, fields = { "One", "Two", "Three", "Four" };
        for (int i = 0; i < 4; i++)
        {
            // Stopping the sound first makes the isPlaying check prove that this send played it,
            // not an earlier one.
            wheel.bts.Stop();
            // The text is set on the field and the same name is also sent as a message named after
            // that field, so the handler sees both.
            wheel.names[i].text = typed[i];
            Host.Send(wheel.play, fields[i], typed[i]);
            Assert.True(wheel.bts.isPlaying);
            Assert.Equal(typed[i], wheel.wheelText.text);
            Host.Frame();
            // The button stays disabled until the last name is filled: i == 3 is true only on the
            // fourth pass.
            Assert.Equal(i == 3, wheel.button.enabled);
        }
        Assert.Equal(typed, wheel.spin.prize);
        Host.Click(wheel.button.transform.position);
        Assert.Equal(new[] { "5" }, loads);
        NoErrors();
    }

    [Fact]
    public void NameWheel_AnEmptiedNameDisablesTheButton()
    {
        List<string> loads = Loads();
        var wheel = NameWheel();
        // Filling all four fields and running one frame is enough to enable the button, even when
        // the names repeat.
        foreach (Text name in wheel.names) name.text = "Ann";
        Host.Frame();
        Assert.True(wheel.button.enabled);
        // Clearing only the third name disables it again, and a click on the disabled button must
        // load nothing.
        wheel.names[2].text = "";
        Host.Frame();
        Assert.False(wheel.button.enabled);
        Host.Click(wheel.button.transform.position);
        Assert.Empty(loads);
        NoErrors();
    }

    // The flappy scene: the bird over the ground, the pipe spawner at x 3 and the scrolling land.
    static (GameObject bird, PipeSpawner spawner, Transform land) FlappyScene(Sprite[] wings)
    {
        GameObject bird = Obj("Bird", components: new[] { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Collider2D), typeof(Bird) });
        bird.GetComponent<Bird>().upForce = 300;
        SetField(bird.GetComponent<Bird>(), "FlappSprites", wings);
        // The ground collider sits at y -3 and is 10 wide by 1 high, so its top is at -2.5.
        Obj("Ground", 0, -3, components: typeof(Collider2D)).GetComponent<Collider2D>().size = new Vector2(10, 1);
        // The spawner sits at x 3 with three pipe templates and three heights to choose from.
        PipeSpawner spawner = Obj("PipeSpawner", 3, 0, components: typeof(PipeSpawner)).GetComponent<PipeSpawner>();
        spawner.pipe = new[] { Pipe("PipeA"), Pipe("PipeB"), Pipe("PipeC") };
        spawner.heights = new[] { -1.5f, 0f, 1.5f };
        // The land starts at (0, -4); the pipes test expects LandControl to keep its x between
        // about -0.49 and 0.
        return (bird, spawner, Obj("Land", 0, -4, components: typeof(LandControl)).transform);
    }

    [Fact]
    public void Flappy_TapsLiftTheBirdAndCycleItsWingsUntilTheGroundStopsIt()
    {
        Sprite[] wings = { Art("up"), Art("mid"), Art("down") };
        GameObject bird = FlappyScene(wings).bird;
        Rigidbody2D body = bird.GetComponent<Rigidbody2D>();
        // With no input, 0.3 s of gravity must build a downward speed below -2.
        Host.Run(0.3f);
        Assert.True(body.velocity.y < -2);
        float tappedAt = bird.transform.position.y;
        // The pointer goes down at the screen point of world (0, 3).
        Host.PointerDown(Host.ScreenOf(new Vector3(0, 3, 0)));
        Host.Frame();
        // The velocity must be exactly (0, 300 * FrameTime), so the earlier downward speed is
        // replaced, not added to; with a 0.02 s frame that is (0, 6).
        Assert.Equal(new Vector2(0, 300 * Host.FrameTime), body.velocity);
        Host.PointerUp();
        Host.Frame();
        // After the tap the wing sprites must step up, mid, down, one every 0.1 s.
        Assert.Same(wings[0], bird.GetComponent<SpriteRenderer>().sprite);
        Host.Run(0.1f);
        Assert.Same(wings[1], bird.GetComponent<SpriteRenderer>().sprite);
        Host.Run(0.1f);
        Assert.Same(wings[2], bird.GetComponent<SpriteRenderer>().sprite);
        Assert.True(bird.transform.position.y > tappedAt + 0.5f);
        // Frames run until the vertical speed reaches zero, capped at 300, so a bird that never
        // lands fails the next assert instead of looping without end.
        for (int i = 0; i < 300 && body.velocity.y != 0; i++) Host.Frame();
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.InRange(bird.transform.position.y, -2.2f, -2f);
        NoErrors();
    }

    [Fact]
    public void Flappy_ACrashEndsTheGame()
    {
        var scene = FlappyScene(new[] { Art("up") });
        // A 0.2 s delay and a 0.3 s period make pipes appear before the bird reaches the ground.
        scene.spawner.spawnDelay = 0.2f;
        scene.spawner.spawnTime = 0.3f;
        Rigidbody2D body = scene.bird.GetComponent<Rigidbody2D>();
        Host.Frame();
        Host.Send(scene.spawner.gameObject, "StartSpawning");
        Host.Frame();
        while (body.velocity.y != 0) Host.Frame();
        // Pipe positions are recorded after the bird has landed.
        var pipes = Pipes().Select(p => p.transform.position).ToList();
        float landX = scene.land.position.x;
        Assert.NotEmpty(pipes);
        // A tap after the crash must no longer lift the bird: its vertical speed stays negative.
        Host.PointerDown(Host.ScreenOf(new Vector3(0, 3, 0)));
        Host.Frame();
        Assert.True(body.velocity.y < 0);
        Host.PointerUp();
        // Two more seconds must move no pipe and no land, so the crash stops everything that
        // scrolls.
        Host.Run(2);
        Assert.Equal(pipes, Pipes().Select(p => p.transform.position).ToList());
        Assert.Equal(landX, scene.land.position.x);
        NoErrors();
    }

    static GameObject Pipe(string name)
    {
        // The template has gravity 0, so only PipeMove moves it; its moveSpeed of -2 shows in the
        // pipes test as a steady leftward drift.
        GameObject pipe = Host.Template(name);
        pipe.AddComponent<Rigidbody2D>().gravityScale = 0;
        pipe.AddComponent<PipeMove>().moveSpeed = -2;
        return pipe;
    }

    /// <summary>
    /// Finds pipes by their PipeMove component; the empty result at 0.9 s shows that the templates
    /// themselves are not among Host.SceneObjects.
    /// </summary>
    static List<GameObject> Pipes() { return Host.SceneObjects.Where(g => g.GetComponent<PipeMove>() != null).ToList(); }

    [Fact]
    public void Flappy_PipesAndGroundMoveUntilGameOverAndThePanelButtonsLeave()
    {
        Host.Reset(6);
        List<string> loads = Loads();
        PipeSpawner spawner = Obj("PipeSpawner", 3, 0, components: typeof(PipeSpawner)).GetComponent<PipeSpawner>();
        spawner.pipe = new[] { Pipe("PipeA"), Pipe("PipeB"), Pipe("PipeC") };
        spawner.heights = new[] { -1.5f, 0f, 1.5f };
        // The first pipe is due after 1 s, then one every 1.5 s.
        spawner.spawnDelay = 1;
        spawner.spawnTime = 1.5f;
        Transform land = Obj("Land", 0, -4, components: typeof(LandControl)).transform;
        Host.Frame();
        Host.Send(spawner.gameObject, "StartSpawning");
        // At 0.9 s, just before the 1 s delay ends, no pipe may exist yet.
        Host.Run(0.9f);
        Assert.Empty(Pipes());
        var landX = new List<float>();
        var firstX = new List<float>();
        var heights = new HashSet<float>();
        GameObject first = null;
        // Over 300 frames the land's x, every pipe height seen and the first pipe's x are
        // recorded.
        for (int i = 0; i < 300; i++)
        {
            Host.Frame();
            landX.Add(land.position.x);
            foreach (GameObject pipe in Pipes()) heights.Add(pipe.transform.position.y);
            // The ?? operator ignores Unity's overloaded equality, so first keeps its reference
            // after the pipe is destroyed, while the bool check in the next line uses Unity's
            // conversion and stops recording once it is gone.
            first = first ?? Pipes().FirstOrDefault();
            if (first) firstX.Add(first.transform.position.x);
        }
        // This == uses Unity's overloaded equality, so it passes when the first pipe was destroyed
        // within the 300 frames.
        Assert.True(first == null);
        // The first pipe must start within 0.1 of the spawner's x 3, move left on every frame and
        // be last seen between -3 and -2.9.
        Assert.InRange(firstX[0], 2.9f, 3f);
        Assert.True(firstX.Zip(firstX.Skip(1), (a, b) => b < a).All(left => left));
        Assert.InRange(firstX.Last(), -3f, -2.9f);
        // Every height used comes from spawner.heights, and more than one of them must appear.
        Assert.Subset(new HashSet<float>(spawner.heights), heights);
        Assert.True(heights.Count > 1);
        // The land stays in [-0.49, 0] and jumps right by more than 0.3 at least eight times, so
        // it scrolls left and wraps; a step from -0.47 back to near 0 is a 0.47 jump.
        Assert.InRange(landX.Min(), -0.49f, -0.45f);
        Assert.InRange(landX.Max(), -0.01f, 0f);
        Assert.True(landX.Zip(landX.Skip(1), (a, b) => b > a + 0.3f).Count(back => back) >= 8);

        // GameOver goes to the spawner, the land and each pipe that exists; after that, 3 s must
        // move none of them.
        Host.Send(spawner.gameObject, "GameOver");
        Host.Send(land.gameObject, "GameOver");
        foreach (GameObject pipe in Pipes()) Host.Send(pipe, "GameOver");
        var stopped = Pipes().Select(p => p.transform.position).ToList();
        float landStopped = land.position.x;
        Host.Run(3);
        Assert.Equal(stopped, Pipes().Select(p => p.transform.position).ToList());
        Assert.Equal(landStopped, land.position.x);

        // A new GameOverPanel receives each choice 3, 1 and 2 in that order. Together they must
        // open the store page for Application.identifier once and load "6" and then "1.Selection".
        foreach (int select in new[] { 3, 1, 2 })
        {
            Host.Send(Obj("GameOverPanel", components: typeof(FlyDeath)), "Btns", select);
            Host.Frame();
        }
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=" + Application.identifier }, Host.OpenedUrls);
        Assert.Equal(new[] { "6", "1.Selection" }, loads);
        NoErrors();
    }

    [Fact]
    public void Ads_OneManagerKeepsItsIdsAcrossScenesPlacesTheBannerAndFallsBackToTheVideo()
    {
        // Clearing the static instance makes this test's first Ads object the manager.
        AdsManager.instance = null;
        AdsManager manager = Ads().GetComponent<AdsManager>();
        Host.Frame();
        // One frame sets both app ids and creates a single hidden TopLeft banner with the id
        // "banner-id".
        Assert.Equal("app-id", MobileAds.appId);
        Assert.Equal("unity-id", Advertisement.gameId);
        BannerView hidden = Assert.Single(BannerView.all);
        Assert.Equal(("banner-id", AdPosition.TopLeft, false), (hidden.adUnitId, hidden.position, hidden.shown));
        // After moving to scene 1 and creating a second Ads object, the first manager must stay
        // the instance, only one "Ads" object may remain and no second banner may be made.
        Host.RequestScene(1);
        Host.Frame();
        Ads();
        Host.Frame();
        Assert.Same(manager, AdsManager.instance);
        Assert.Single(Host.SceneObjects, g => g.name == "Ads");
        Assert.Single(BannerView.all);

        // Each row maps a requested position to the expected AdPosition and AdSize: the two Smart
        // rows use SmartBanner, all the others the standard Banner.
        var placements = new[]
        {
            (ElneRexAds.BannerPosition.TopSmart, AdPosition.Top, AdSize.SmartBanner), (ElneRexAds.BannerPosition.BottomSmart, AdPosition.Bottom, AdSize.SmartBanner),
            (ElneRexAds.BannerPosition.TopLeft, AdPosition.TopLeft, AdSize.Banner), (ElneRexAds.BannerPosition.TopCcenter, AdPosition.Top, AdSize.Banner),
            (ElneRexAds.BannerPosition.TopRight, AdPosition.TopRight, AdSize.Banner), (ElneRexAds.BannerPosition.BottomLeft, AdPosition.BottomLeft, AdSize.Banner),
            (ElneRexAds.BannerPosition.BottomRight, AdPosition.BottomRight, AdSize.Banner), (ElneRexAds.BannerPosition.BottomCenter, AdPosition.Bottom, AdSize.Banner),
        };
        foreach (var (asked, position, size) in placements)
        {
            // Each ShowBanner must hide the previous last banner and show the new last one with
            // the requested placement.
            BannerView before = BannerView.Last;
            ElneRexAds.ShowBanner(asked);
            Assert.False(before.shown);
            Assert.Equal(("banner-id", position, size, true), (BannerView.Last.adUnitId, BannerView.Last.position, BannerView.Last.size, BannerView.Last.shown));
        }
        ElneRexAds.Hide_Banner();
        Assert.False(BannerView.Last.shown);

        // With nothing ready, Show_Interstatial shows nothing. With only Advertisement ready it
        // plays one video with a null placement, and once the interstitial is ready it is chosen
        // instead, so the Advertisement count stays at 1.
        ElneRexAds.Show_Interstatial();
        Assert.Equal(0, InterstitialAd.shows);
        Assert.Empty(Advertisement.shown);
        Advertisement.ready = true;
        ElneRexAds.Show_Interstatial();
        Assert.Equal(new string[] { null }, Advertisement.shown);
        InterstitialAd.ready = true;
        ElneRexAds.Show_Interstatial();
        Assert.Equal((1, 1), (InterstitialAd.shows, Advertisement.shown.Count));
        NoErrors();
    }

    [Fact]
    public void Ads_AFailedInterstitialIsAskedAgainAfterFifteenSecondsOnlyOnline()
    {
        AdsManager.instance = null;
        Host.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Ads();
        // Counts the log lines that start with "HandleFailedToReceiveAd", one for each failed
        // interstitial request.
        System.Func<int> failures = () => Host.Log.Count(line => line.StartsWith("HandleFailedToReceiveAd"));
        // The first failure is logged within two frames, the second not by 14.9 s but by 15.1 s,
        // so a retry comes 15 s after a failure.
        Host.Frames(2);
        Assert.Equal(1, failures());
        Host.Run(14.9f);
        Assert.Equal(1, failures());
        Host.Run(0.2f);
        Assert.Equal(2, failures());
        // Offline, the retry already scheduled still fires once, giving a third failure within
        // 15.2 s, and 30 more offline seconds bring no new request.
        Host.Reachability = NetworkReachability.NotReachable;
        Host.Run(15.2f);
        Assert.Equal(3, failures());
        Host.Run(30);
        Assert.Equal(3, failures());
        NoErrors();
    }

    // A canvas button unlocked by a rewarded video; its icon shows the video art until locked.
    static (Button button, GameObject icon, Sprite video, Sprite locked) CanvasReward(string name)
    {
        GameObject go = Obj(name, components: typeof(ElneRex_Rewarded_Canvas));
        ElneRex_Rewarded_Canvas reward = go.GetComponent<ElneRex_Rewarded_Canvas>();
        // The video icon starts with the "video" art; lockIcon is the sprite it must show while
        // locked.
        reward.videoIcon = Obj("VideoIcon", parent: go, components: typeof(Image));
        reward.videoIcon.GetComponent<Image>().sprite = Art("video");
        reward.lockIcon = Art("lock");
        return (go.GetComponent<Button>(), reward.videoIcon, reward.videoIcon.GetComponent<Image>().sprite, reward.lockIcon);
    }

    [Fact]
    public void RewardedCanvas_LockedWithoutAnAdAndUnlockedOnlyByAVideoWatchedToTheEnd()
    {
        var level = CanvasReward("Level2");
        // With no ad ready, after two frames the button is not interactable and the icon shows the
        // lock.
        Host.Frames(2);
        Assert.False(level.button.interactable);
        Assert.Same(level.locked, level.icon.GetComponent<Image>().sprite);
        // A ready rewarded video is shown once on a press, but it grants no reward here, so Level2
        // stays 0.
        RewardBasedVideoAd.ready = true;
        Host.Frame();
        level.button.Press();
        Host.Frames(2);
        Assert.Equal(1, RewardBasedVideoAd.shows);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        // With no ad ready, a press must show nothing from Advertisement.
        RewardBasedVideoAd.ready = false;
        Host.Frame();
        level.button.Press();
        Assert.Empty(Advertisement.shown);
        // Once Advertisement is ready, the button becomes interactable and the icon goes back to
        // the video art.
        Advertisement.ready = true;
        Host.Frame();
        Assert.True(level.button.interactable);
        Assert.Same(level.video, level.icon.GetComponent<Image>().sprite);
        // Skipped and Failed results must save nothing and keep the icon.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            level.button.Press();
            Host.Frame();
            Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
            Assert.True(level.icon);
        }
        // Advertisement.ready is cleared right after the Finished press, so the unlock must take
        // effect even though no video is ready anymore.
        Advertisement.result = ShowResult.Finished;
        level.button.Press();
        Advertisement.ready = false;
        Host.Frame();
        // All three plays use the placement "rewardedVideo"; the finished one saves 1 under the
        // object's name, destroys the icon and leaves the button interactable.
        Assert.Equal(new[] { "rewardedVideo", "rewardedVideo", "rewardedVideo" }, Advertisement.shown);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.True(level.icon == null);
        Assert.True(level.button.interactable);
        NoErrors();
    }

    [Fact]
    public void RewardedCanvas_ASavedUnlockRemovesTheIconAndLeavesTheButtonUsable()
    {
        // The PlayerPrefs key is the button object's name.
        PlayerPrefs.SetInt("Level2", 1);
        var level = CanvasReward("Level2");
        Host.Frames(2);
        Assert.True(level.icon == null);
        Assert.True(level.button.interactable);
        // An already unlocked button must get no onClick listener.
        Assert.Equal(0, level.button.onClick.listenerCount);
        NoErrors();
    }

    [Fact]
    public void RewardedCanvas_OfTwoButtonsOnOneScreenOnlyTheLockedOneAsksAgainOnceAFrame()
    {
        PlayerPrefs.SetInt("Level3", 1);
        CanvasReward("Level2");
        CanvasReward("Level3");
        Host.Frame();
        // Over 120 frames exactly one rewarded-video load is requested each frame; Level3 is saved
        // as unlocked, so only Level2 asks.
        for (int i = 0; i < 120; i++)
        {
            int before = RewardBasedVideoAd.loads.Count;
            Host.Frame();
            Assert.Equal(1, RewardBasedVideoAd.loads.Count - before);
        }
        NoErrors();
    }

    // A tk2d level button behind a rewarded video: its tk2dButton starts disabled, as the scene holds it.
    static (GameObject go, tk2dButton button, SpriteRenderer icon, Sprite locked, Animator popUp) Tk2dReward(string name)
    {
        GameObject go = Box(name);
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.enabled = false;
        ElneRex_Rewarded_tk2d reward = go.AddComponent<ElneRex_Rewarded_tk2d>();
        reward.videoIcon = Sprite("VideoIcon", parent: go);
        reward.videoIcon.GetComponent<SpriteRenderer>().sprite = Art("video");
        reward.lockIcon = Art("lock");
        // The popup's Animator starts disabled and must be enabled only by a click on the locked
        // button.
        reward.RewardedPopUp = Obj("RewardedPopUp", components: typeof(Animator));
        reward.RewardedPopUp.GetComponent<Animator>().enabled = false;
        return (go, button, reward.videoIcon.GetComponent<SpriteRenderer>(), reward.lockIcon, reward.RewardedPopUp.GetComponent<Animator>());
    }

    [Fact]
    public void RewardedTk2d_WithoutAnAdPopsUpAndAShownVideoUnlocks()
    {
        var level = Tk2dReward("Level3");
        Host.Frames(2);
        // While locked, the icon shows the lock art and the button is tinted (60, 50, 50) / 255.
        Assert.Same(level.locked, level.icon.sprite);
        Assert.Equal(new Color(60f / 255f, 50f / 255f, 50f / 255f, 1f), level.go.GetComponent<SpriteRenderer>().color);
        // A click with no ad ready enables the popup and plays "RewardedPop" once, and the button
        // stays disabled.
        Host.Click(Vector3.zero);
        Assert.True(level.popUp.enabled);
        Assert.Equal(new[] { "RewardedPop" }, level.popUp.played);
        Assert.False(level.button.enabled);
        // A ready video replaces the lock art and turns the tint white.
        RewardBasedVideoAd.ready = true;
        Host.Frame();
        Assert.NotSame(level.locked, level.icon.sprite);
        Assert.Equal(Color.white, level.go.GetComponent<SpriteRenderer>().color);
        // A video closed before its end unlocks nothing; one watched to the end does.
        Host.Click(Vector3.zero);
        Assert.Equal(1, RewardBasedVideoAd.shows);
        Assert.Equal(0, PlayerPrefs.GetInt("Level3"));
        Assert.True(level.icon != null && !level.button.enabled);
        // With the video watched, the second show saves Level3 as 1, destroys the icon, enables
        // the button and removes the reward component.
        RewardBasedVideoAd.watched = true;
        Host.Click(Vector3.zero);
        Assert.Equal(2, RewardBasedVideoAd.shows);
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        Assert.True(level.icon == null);
        Assert.True(level.button.enabled);
        Assert.Null(level.go.GetComponent<ElneRex_Rewarded_tk2d>());
        NoErrors();
    }

    [Fact]
    public void RewardedTk2d_ASavedUnlockRemovesTheIconAndEnablesTheButton()
    {
        // A saved unlock must clear the lock before any ad is involved: no icon, an enabled button
        // and a white tint.
        PlayerPrefs.SetInt("Level3", 1);
        var level = Tk2dReward("Level3");
        Host.Frames(2);
        Assert.True(level.icon == null);
        Assert.True(level.button.enabled);
        Assert.Equal(Color.white, level.go.GetComponent<SpriteRenderer>().color);
        NoErrors();
    }

    [Fact]
    public void DeviceBridge_CreateInstanceKeepsOnePersistentBridgeThatHidesBoxes()
    {
        // A second CreateInstance in the same scene must not create a second bridge.
        AMenu.CreateInstance();
        AMenu.CreateInstance();
        GameObject box = Obj("box");
        Host.Frame();
        // An object named "box" created after the bridge must be deactivated by the next frame.
        Assert.False(box.activeSelf);
        // After the move to scene 2, one "AMenu" object must remain and must still hide a new box.
        Host.RequestScene(2);
        Host.Frame();
        AMenu.CreateInstance();
        box = Obj("box");
        Host.Frame();
        Assert.False(box.activeSelf);
        Assert.Single(Host.SceneObjects, g => g.name == "AMenu");
        // Away from Android, even the clipboard call must make no Java calls.
        Assert.Empty(AndroidJavaObject.calls);
        AMenu.mInstance.ToAndroidClipBoard("hello");
        Assert.Empty(AndroidJavaObject.calls);
        NoErrors();
    }

    [Fact]
    public void DeviceBridge_OnAndroidCopiesToTheClipboardWithAToastAndCallsTheAds()
    {
        Host.Platform = RuntimePlatform.Android;
        AMenu.CreateInstance();
        Host.Frame();
        AMenu.mInstance.ToAndroidClipBoard("hello");
        AMenu.mInstance.show_interstitial(3000);
        AMenu.mInstance.show_video(3000);
        const string activity = "com.unity3d.player.UnityPlayer.currentActivity";
        // Class lookups are filtered out and the rest are compared in order. The copy gets the
        // activity and its context, runs on the UI thread to set a plain-text clip, and then runs
        // on it again for a short toast, whose LENGTH_SHORT is passed as 0. Then come the two ad
        // calls, each with 3000.
        Assert.Equal(new[]
        {
            "com.unity3d.player.UnityPlayer.GetStatic currentActivity", activity + ".Call getApplicationContext()",
            activity + ".Call runOnUiThread(runnable)",
            "android.content.Context.GetStatic CLIPBOARD_SERVICE", activity + ".Call getSystemService(android.content.Context.CLIPBOARD_SERVICE)",
            "android.content.ClipData.CallStatic newPlainText(deltaBit, hello)", activity + ".getSystemService.Call setPrimaryClip(android.content.ClipData.newPlainText)",
            activity + ".Call runOnUiThread(runnable)",
            "java.lang.String.new(Copied to clipboard:hello)", "android.widget.Toast.GetStatic LENGTH_SHORT",
            "android.widget.Toast.CallStatic makeText(" + activity + ".getApplicationContext, java.lang.String, 0)", "android.widget.Toast.makeText.Call show()",
            "com.google.toponsdk.InterstitialAd.CallStatic post_show_ad(3000)", "com.google.toponsdk.InterstitialVideoAd.CallStatic post_show_ad(3000)",
        }, AndroidJavaObject.calls.Where(call => call.kind != "class").Select(call => call.text));
        NoErrors();
    }
}

// The host's part for the game's first screen: builds the main menu's objects in code as its scene
// holds them, runs frames and feeds input. The game's own classes in src/ do all the work.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Builds the menu's objects and then drives a fixed script: two seconds of frames, a click on
    /// Accept, Escape, the ExitBtns message with 2, then Play. The state is printed after each
    /// step, so two runs can be compared line by line.
    /// </summary>
    static void Main()
    {
        Host.Reset(0, "MainMenu");
        // The handler prints only the build index and ignores the scene name it is given.
        Host.SceneLoaded = (index, name) => Console.WriteLine("Scene loaded: build index " + index);

        GameObject ads = new GameObject("Ads");
        // AdsManager and ElneRexAds sit on one GameObject, so each can reach the other through
        // GetComponent.
        ads.AddComponent<AdsManager>();
        ElneRexAds ids = ads.AddComponent<ElneRexAds>();
        ids.AndroidAppID = "app-id";
        ids.AndroidBannerID = "banner-id";
        ids.AndroidInterstatialID = "interstitial-id";
        ids.AndroidRewardedID = "rewarded-id";
        ids.UnityAndroidID = "unity-id";

        GameObject music = new GameObject("BGS");
        music.AddComponent<AudioSource>();
        music.AddComponent<BGDont>();

        GameObject menuObject = new GameObject("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.Consentt = new GameObject("Consent");
        menu.ExitPopupp = new GameObject("ExitPopup");
        // The popup starts at scale zero, and the later printouts of localScale.x show its size
        // after Escape and after the ExitBtns message.
        menu.ExitPopupp.transform.localScale = Vector3.zero;
        menu.b_bg = new GameObject("b_bg");
        menu.b_bg.AddComponent<SpriteRenderer>();
        tk2dButton play = Button("play", 0, -2, menuObject, "Next");
        tk2dButton privacy = Button("privacy-policy", 4, -3, menuObject, "P");
        // As the scene holds them, play and privacy-policy wait for consent.
        play.enabled = privacy.enabled = false;
        tk2dButton accept = Button("Acc", 0, -4, menuObject, "Accept");

        // Two seconds of frames come first, so Start methods and any timed work in the menu have
        // run before the first printout.
        Host.Run(2f);
        Console.WriteLine("Music playing: " + music.GetComponent<AudioSource>().isPlaying + ", volume " + music.GetComponent<AudioSource>().volume);
        Console.WriteLine("Consent stored: " + PlayerPrefs.GetInt("Consent") + ", consent panel shown: " + menu.Consentt.activeSelf);
        Console.WriteLine("Buttons enabled: play " + play.enabled + ", privacy-policy " + privacy.enabled);
        Console.WriteLine("Cover alpha " + menu.b_bg.GetComponent<SpriteRenderer>().color.a.ToString("F2") + ", cover shown: " + menu.b_bg.GetComponent<SpriteRenderer>().enabled);
        // This needs at least one banner made during the run, because Last is null when the list
        // is empty.
        Console.WriteLine("Banner at " + BannerView.Last.position + ", shown: " + BannerView.Last.shown);
        // Counts every scene object named AMenu, which shows whether the menu made none, one or
        // several.
        Console.WriteLine("AMenu instances: " + Host.SceneObjects.Count(g => g.name == "AMenu"));

        Console.WriteLine("Pressing Accept");
        // Aims the click at the button's world position, where Button() placed its BoxCollider.
        Host.Click(accept.transform.position);
        Host.Run(1f);
        Console.WriteLine("Consent stored: " + PlayerPrefs.GetInt("Consent") + ", consent panel shown: " + menu.Consentt.activeSelf);
        Console.WriteLine("Buttons enabled: play " + play.enabled + ", privacy-policy " + privacy.enabled);

        Host.PressKey(KeyCode.Escape);
        Host.Run(1f);
        Console.WriteLine("Escape: exit popup scale " + menu.ExitPopupp.transform.localScale.x.ToString("F2") + ", buttons enabled: play " + play.enabled + ", privacy-policy " + privacy.enabled);

        // Sends ExitBtns with 2 straight to the menu object, without any click.
        Host.Send(menuObject, "ExitBtns", 2);
        Host.Run(1f);
        Console.WriteLine("No: exit popup scale " + menu.ExitPopupp.transform.localScale.x.ToString("F2") + ", buttons enabled: play " + play.enabled + ", privacy-policy " + privacy.enabled);

        Console.WriteLine("Pressing Play");
        Host.Click(play.transform.position);
        // Among the errors collected are callbacks that threw inside tweens or ad handlers, which
        // Tween.Fire and AdHost pass to Host.Record.
        Console.WriteLine("Script errors: " + Host.Exceptions.Count);
    }

    /// <summary>
    /// Makes a tk2d button at (x, y, 0) with a BoxCollider for hit tests, and points its target and
    /// message name at the target and message given.
    /// </summary>
    static tk2dButton Button(string name, float x, float y, GameObject target, string message)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<BoxCollider>();
        tk2dButton button = g.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return button;
    }
}

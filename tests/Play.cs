using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global, as the engine's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a reset engine with an empty scene, and compact helpers that build a job's
/// scene objects the way the engine would load them from a scene.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Host.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>An object with the given components, at a world position, under a parent.</summary>
    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] components)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParentLocal(parent.transform);
        g.transform.position = new Vector3(x, y, 0);
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>A visible sprite.</summary>
    protected static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        return Obj(name, x, y, parent, typeof(SpriteRenderer));
    }

    /// <summary>A sprite with a box collider, which the pointer and contacts reach.</summary>
    protected static GameObject Box(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null)
    {
        GameObject g = Obj(name, x, y, parent, typeof(SpriteRenderer), typeof(BoxCollider));
        if (tag != null) g.tag = tag;
        return g;
    }

    /// <summary>An object with an audio source, as the scenes hold their sounds.</summary>
    protected static AudioSource Sound(string name) { return Obj(name, components: typeof(AudioSource)).GetComponent<AudioSource>(); }

    /// <summary>The persistent ads object that the first screen leaves in every scene.</summary>
    protected static GameObject Ads()
    {
        GameObject g = Obj("Ads", components: new[] { typeof(AdsManager), typeof(ElneRexAds) });
        ElneRexAds ids = g.GetComponent<ElneRexAds>();
        ids.AndroidAppID = "app-id";
        ids.AndroidBannerID = "banner-id";
        ids.AndroidInterstatialID = "interstitial-id";
        ids.AndroidRewardedID = "rewarded-id";
        ids.UnityAndroidID = "unity-id";
        return g;
    }

    protected static Sprite Art(string name) { return new Sprite(name); }

    /// <summary>Records the scenes that the scripts load.</summary>
    protected static System.Collections.Generic.List<string> Loads()
    {
        var loads = new System.Collections.Generic.List<string>();
        Host.SceneLoaded = (index, name) => loads.Add(index >= 0 ? index.ToString() : name);
        return loads;
    }

    protected static void NoErrors() { Assert.Empty(Host.Exceptions); }
}

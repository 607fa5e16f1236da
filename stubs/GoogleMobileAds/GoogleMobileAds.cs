// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): a plain stand-in with no ad network; not the library's code.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize { name = "Banner" };
        public static readonly AdSize SmartBanner = new AdSize { name = "SmartBanner" };
        internal string name;

        private AdSize() { }
    }

    public class AdRequest
    {
        // Host side: the extras the request was built with.
        internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        private AdRequest() { }

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class MobileAds
    {
        // Host side: the app id passed to Initialize (null after Host.Reset).
        internal static string appId;

        static MobileAds()
        {
            UnityEngine.Host.Resetting += () => appId = null;
        }

        public static void Initialize(string appId)
        {
            MobileAds.appId = appId;
        }
    }

    // Host side: answers each ad request at the end of a frame later than the one that made it
    // (a request made between frames belongs to the frame last run, so the next frame answers it).
    internal static class AdHost
    {
        private static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

        static AdHost()
        {
            UnityEngine.Host.Tick += OnTick;
            UnityEngine.Host.Resetting += () => pending.Clear();
        }

        internal static void Later(Action answer)
        {
            pending.Add(new KeyValuePair<int, Action>(UnityEngine.Time.frameCount, answer));
        }

        internal static AdFailedToLoadEventArgs NoAd(string adUnitId)
        {
            return new AdFailedToLoadEventArgs { Message = "No ad network: no ad to load for " + adUnitId };
        }

        private static void OnTick()
        {
            int now = UnityEngine.Time.frameCount;
            List<KeyValuePair<int, Action>> due = pending.FindAll(p => p.Key < now);
            pending.RemoveAll(p => p.Key < now);
            // As with a script's message, a handler's exception is logged and the frame goes on.
            foreach (KeyValuePair<int, Action> p in due)
            {
                try { p.Value(); }
                catch (Exception ex) { UnityEngine.Host.Record(ex); }
            }
        }
    }

    public class BannerView
    {
        // Host side: every banner made since Host.Reset, the newest last.
        internal static readonly List<BannerView> all = new List<BannerView>();
        internal static BannerView Last { get { return all.Count > 0 ? all[all.Count - 1] : null; } }

        internal readonly string adUnitId;
        internal readonly AdSize size;
        internal readonly AdPosition position;
        internal AdRequest request;
        // A banner takes its place on screen once requested, until Hide; no ad ever fills it here.
        internal bool shown;

        static BannerView()
        {
            UnityEngine.Host.Resetting += () => all.Clear();
        }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
            all.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            this.request = request;
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }
    }

    public class InterstitialAd
    {
        // Test-only: tests alone set ready to make interstitials available. shows counts those shown.
        internal static bool ready;
        internal static int shows;

        internal readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
#pragma warning disable 0067 // no ad is ever clicked here
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 0067

        static InterstitialAd()
        {
            UnityEngine.Host.Resetting += () => { ready = false; shows = 0; };
        }

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdHost.Later(() =>
            {
                if (ready) OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else OnAdFailedToLoad?.Invoke(this, AdHost.NoAd(adUnitId));
            });
        }

        public bool IsLoaded()
        {
            return ready;
        }

        public void Show()
        {
            if (!ready) return;
            shows++;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        // Test-only: tests alone set ready to make a rewarded video available, and watched to have a
        // shown video watched to the end. shows counts those shown, loads the ad unit ids requested.
        internal static bool ready;
        internal static bool watched;
        internal static int shows;
        internal static readonly List<string> loads = new List<string>();
        private static RewardBasedVideoAd instance;
        private bool loading;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        static RewardBasedVideoAd()
        {
            UnityEngine.Host.Resetting += () => { instance = null; ready = false; watched = false; shows = 0; loads.Clear(); };
        }

        private RewardBasedVideoAd() { }

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loads.Add(adUnitId);
            // The one shared video loads one ad at a time: a request while a load is pending joins it.
            if (loading) return;
            loading = true;
            AdHost.Later(() =>
            {
                loading = false;
                if (!ready) OnAdFailedToLoad?.Invoke(this, AdHost.NoAd(adUnitId));
            });
        }

        public bool IsLoaded()
        {
            return ready;
        }

        // The video plays over the game and closes at the end of a later frame; only one watched to
        // the end rewards first.
        public void Show()
        {
            if (!ready) return;
            shows++;
            AdHost.Later(() =>
            {
                if (watched) OnAdRewarded?.Invoke(this, new Reward());
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}

// Stand-in for the Heyzap ads SDK, an ad service that is not rebuilt: fetch makes an ad
// available, show uses it up; the listener hears of each a frame later, as on a device.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    /// <summary>
    /// Only logs: publisherId and options are ignored here, whereas the Heyzap SDK's start
    /// initializes its ad service for that publisher.
    /// </summary>
    public static void start(string publisherId, int options) { Debug.Log("Heyzap started"); }
}

class HZAdKind
{
    readonly string kind;
    readonly HashSet<string> ready = new HashSet<string>();
    internal System.Action<string, string> listener;

    internal HZAdKind(string kind) { this.kind = kind; }

    void Tell(string tag, params string[] states)
    {
        Host.NextFrame(() =>
        {
            foreach (string state in states)
                if (listener != null)
                    listener(state, tag);
        });
    }

    internal void Fetch(string tag)
    {
        Host.NextFrame(() => ready.Add(tag));
        Tell(tag, "available");
    }

    internal bool IsAvailable(string tag) { return ready.Contains(tag); }

    internal void Show(string tag, params string[] results)
    {
        if (!ready.Remove(tag))
        {
            Tell(tag, "failed");
            return;
        }
        Debug.Log("Heyzap " + kind + " shown");
        Tell(tag, "show");
        Tell(tag, results);
        Tell(tag, "hide");
    }
}

public static class HZInterstitialAd
{
    public delegate void AdDisplayListener(string state, string tag);
    static readonly HZAdKind ads = new HZAdKind("interstitial");

    public static void setDisplayListener(AdDisplayListener listener) { ads.listener = (s, t) => listener(s, t); }
    public static void fetch(string tag) { ads.Fetch(tag); }
    public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
    public static void show(string tag) { ads.Show(tag); }
}

public static class HZIncentivizedAd
{
    public delegate void AdDisplayListener(string state, string tag);
    static readonly HZAdKind ads = new HZAdKind("incentivized");

    public static void setDisplayListener(AdDisplayListener listener) { ads.listener = (s, t) => listener(s, t); }
    public static void fetch(string tag) { ads.Fetch(tag); }
    public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
    public static void show(string tag) { ads.Show(tag, "incentivized_result_complete"); }
}

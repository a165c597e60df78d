// Stand-in for the AppLovin ads SDK, an ad service that is not rebuilt: it counts the ad requests.
using UnityEngine;

public static class AppLovin
{
    public static int interstitialRequests, rewardedRequests;

    public static void PreloadInterstitial() { Debug.Log("AppLovin interstitial requests: " + ++interstitialRequests); }
    public static void LoadRewardedInterstitial() { Debug.Log("AppLovin rewarded requests: " + ++rewardedRequests); }
}

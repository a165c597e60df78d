/*
 * Keeps this object alive across scene loads, registers it with AdManager by name while enabled,
 * and reacts to AppLovin event strings by reloading the next rewarded or interstitial ad after the
 * current one is hidden.
 */
using UnityEngine;

public class AdHelper : MonoBehaviour {

    void Start () {
        DontDestroyOnLoad (gameObject);
    }

    void OnEnable() {
        AdManager.RegisterCallbacks(gameObject.name);
    }

    void OnDisable() {
        AdManager.UnRegisterCallbacks();
    }


    /// <summary>
    /// Branches use substring tests, and the first match wins. Only the hidden-rewarded and
    /// hidden-interstitial events do anything: each starts loading the next ad of that kind.
    /// </summary>
    void onAppLovinEventReceived( string ev )
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            print("Applovin completed rewarded");

        }
        else if (ev.Contains("LOADEDREWARDED"))
        {

        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {

        }
        else if (ev.Contains("HIDDENREWARDED")) {

            AppLovin.LoadRewardedInterstitial();
        }
        else if (ev.Contains("DISPLAYEDINTER"))
        {

        }
        else if (ev.Contains("HIDDENINTER")) {

            AppLovin.PreloadInterstitial();
        }
        else if (ev.Contains("LOADEDINTER"))
        {

        }
        else if (ev.Equals("LOADINTERFAILED"))
        {

        }
    }
}

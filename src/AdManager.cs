/*
 * Static front for the Heyzap interstitial and incentivized ads, all under the "default" tag. Init
 * starts the SDK on Android or iOS, installs the two display listeners and then pre-fetches both
 * kinds of ad. Each show call fetches a replacement right away. A finished rewarded video reaches
 * the game through the RewardedVideoSeenComplete event, which RegisterRewardVideoCompletion fills.
 * Off device, nothing is fetched or shown, and availability checks report true. The
 * Controller.isProVersion flag blocks every interstitial fetch and show.
 */
using UnityEngine;

public static class AdManager {

    public delegate void AdManagerDelegate ();

    /// <summary>
    /// Acts on two states only. On "show" it resets the joystick if gameplay was flagged. On
    /// "available" it shows the ad if a starting ad is pending.
    /// </summary>
    private static HZInterstitialAd.AdDisplayListener interstialListener = new HZInterstitialAd.AdDisplayListener(delegate(string adState, string adTag)
    {

        if (adState.Equals("show") && duringGamePlay)
            {
                // Cleared before the reset, so the joystick is reset at most once for each time
                // the flag is set true.
                duringGamePlay = false;
                if(GameController.SharedController())
                GameController.SharedController().ResetJoystick();
            }

        if (adState.Equals("hide"))
        {
        }

        if (adState.Equals("click"))
        {
        }

        if (adState.Equals("failed"))
        {
            Debug.Log("ad failed state= " + adState);
        }

        if(adState.Equals("available"))
        {

            Debug.Log("ad fetched= " + adState); 
            
            if (Controller.canPlayStartingAd)
            {
                ShowInterstial();
                // The flag is cleared after the show, so only the first interstitial that becomes
                // available while the flag is true is auto-shown. Later fetches are just cached.
                Controller.canPlayStartingAd = false;
                
            }
        }
        
        if(adState.Equals("fetched_failed"))
        {
            Debug.Log("ad fetch failed state= " + adState); 
        }
        
        if (adState.Equals("audio_starting"))
        {
        }

        if (adState.Equals("audio_finished"))
        {
        }
    });




    /// <summary>
    /// Only "incentivized_result_complete" has an effect: it runs the registered reward handler, if
    /// there is one. The others only log or do nothing.
    /// </summary>
    private static HZIncentivizedAd.AdDisplayListener incentivizedListener = new HZIncentivizedAd.AdDisplayListener(delegate(string adState, string adTag)
    {
        if (adState.Equals("show"))
        {
        }

        if (adState.Equals("hide"))
        {
        }

        if (adState.Equals("click"))
        {
        }

        if (adState.Equals("failed"))
        {
            //failed to load
            Debug.Log("heyzap failed to load");
        }

        if (adState.Equals("available"))
        {
        }

        if (adState.Equals("fetched_failed"))
        {
            Debug.Log("heyzap fetching failed");
        }
        if (adState.Equals("incentivized_result_complete"))
        {
            //User seen complet ad
            //Give user the reward
            
            if(RewardedVideoSeenComplete != null)
                RewardedVideoSeenComplete();
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
        }
    });

    /// <summary>
    /// Nothing in this class sets this true. The interstitial listener reads it and clears it.
    /// </summary>
    public static bool duringGamePlay = false;
    /// <summary>
    /// RegisterRewardVideoCompletion assigns rather than adds, so going through it leaves exactly
    /// one handler.
    /// </summary>
    public static event AdManagerDelegate RewardedVideoSeenComplete;
    private static HZInterstitialAd.AdDisplayListener spareInterstitialListener;
    private static HZIncentivizedAd.AdDisplayListener spareIncentivizedListener;

    private static string heyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

    private static string vungleAndroidId = "YOUR_VUNGLE_APP_ID";

    /// <summary>
    /// The listeners are set only on device. The two cache calls run on every platform, but each
    /// one checks the platform itself, so off device they do nothing.
    /// </summary>
    public static void Init () {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

            HeyzapAds.start (heyzapPublisherId, HeyzapAds.FLAG_NO_OPTIONS);
            HZIncentivizedAd.setDisplayListener(incentivizedListener);
        HZInterstitialAd.setDisplayListener(interstialListener);
        

        }

        CacheInterstial ();
        CacheRewardedVideo ();
    }

    public static void RegisterCallbacks(string name)
    {
        if (Application.platform == RuntimePlatform.Android) {
            
        }

    }

    public static void UnRegisterCallbacks()
    {
        if (Application.platform == RuntimePlatform.Android) {
            
        }

    }

    public static void RegisterRewardVideoCompletion(AdManagerDelegate del)
    {
        // Clearing first means a second registration replaces the first handler instead of
        // stacking with it.
        UnRegisterRewardVideoCompletion();
        RewardedVideoSeenComplete  = del;
    }
    
    public static void UnRegisterRewardVideoCompletion()
    {
        if(RewardedVideoSeenComplete != null)
        {
            RewardedVideoSeenComplete = null;
        }
    }
    
    public static void ShowMoreApps (){
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
                Debug.Log("Chartboost Show More Apps");
        }
    }

    /// <summary>
    /// On device, a missing ad also starts a fetch, so a later call can return true. Off device it
    /// returns true, so reward flows still run.
    /// </summary>
    public static bool IsRewardedVideoAvailable(){
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            bool available = HZIncentivizedAd.isAvailable ("default");
            if(!available)
            {
                CacheRewardedVideo();
            }
            
            return available;
        }
        return true;
    }

    /// <summary>
    /// Returns false only on device when no ad is cached. The reward is not signalled by the return
    /// value: it comes later, through the incentivized listener.
    /// </summary>
    public static bool ShowRewardedVideo(){
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {


            if(IsRewardedVideoAvailable())
            {
                HZIncentivizedAd.show("default");
                // Fetches only if the shown ad has left the cache, because CacheRewardedVideo
                // checks isAvailable first.
                CacheRewardedVideo();
                return true;
            }

            return false;
        }
        return true;
    }

    public static void CacheRewardedVideo()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Skips the fetch while an ad is already cached, so repeated calls do not queue
            // duplicate fetches.
            if(!HZIncentivizedAd.isAvailable("default"))
            {
                HZIncentivizedAd.fetch ("default");
            }
        }
    }
    
    private static void CacheInterstial(){
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            {
                if(!Controller.isProVersion)
                    HZInterstitialAd.fetch("default");
            }
        }
    }


    /// <summary>
    /// Logs on every platform. On a device without the pro flag it shows the ad without checking
    /// availability, then fetches the next one.
    /// </summary>
    public static void ShowInterstial() {
        Debug.Log("Ad Show Interstial");
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            
            if(!Controller.isProVersion){
                HZInterstitialAd.show("default");
                CacheInterstial();
            }

        }


    }

    /// <summary>
    /// Runs the same handler that a completed rewarded video runs, but with no ad shown.
    /// </summary>
    public static void GiveAward()
    {
        if(RewardedVideoSeenComplete != null)
            RewardedVideoSeenComplete();
    }

    /// <summary>
    /// For example, off device the result is true. On device with isProVersion set, it is false
    /// even when an ad is cached.
    /// </summary>
    public static bool IsInterstitialAvailable(){
        
        bool canShow = true;
        
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (!Controller.isProVersion && HZInterstitialAd.isAvailable("default")){
                    canShow = true;
            }
            else{
                canShow = false;
            }
        }
        return canShow;
    }





    static void OnCachedVungle()
    {
        Debug.Log ("Vungle Cached");

    }

    /// <summary>
    /// Only logs the watched time and total duration it is given.
    /// </summary>
    static void OnViewedVungle(double timeWatched, double totalDuration)
    {
        Debug.Log ("On Viewed Vungle timeWatched= " + timeWatched + " duration= " + totalDuration);
    }
}

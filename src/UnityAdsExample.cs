/*
 * Keeps one persistent object that shows a Unity Ads ad each time the loaded scene changes, and
 * offers a rewarded-video call for other code.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    static bool firstLevelLaunch = true;

    [SerializeField]
    bool enableTestMode;
    
    public static UnityAdsExample instance;
    public static bool proVer;
    int lastShownLevelAds = -1;

    void Awake()
    {
        // An identifier ending in "Pro" sets proVer, which skips ads only on the Windows player.
        if (Application.identifier.Substring(Application.identifier.Length - 3) == "Pro")
        {
            proVer = true;
        }
        // The first instance survives scene loads; any later copy destroys itself.
        if (instance != this)
        {
            if(instance == null)
            {
                instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
     }

    public static void ShowAds()
    {
       
        if (Application.platform == RuntimePlatform.WindowsPlayer && proVer)
            return;

        if (Advertisement.IsReady())
            Advertisement.Show();      
    }

    public static void ShowRewardedAds(ShowOptions options)
    {
        if (Advertisement.IsReady("rewardedVideo"))
            Advertisement.Show("rewardedVideo",options);        
    }

    void Update()
    {
        // The field starts at -1, so the first frame also shows an ad; the level is recorded even
        // when no ad was ready, so that scene gets no retry.
        if (Application.loadedLevel != lastShownLevelAds)
        {
            ShowAds();
            lastShownLevelAds = Application.loadedLevel;
        }
    }          
}

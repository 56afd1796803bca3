/*
 * Keeps one persistent object that loads a Google Mobile Ads bottom banner and an interstitial on
 * start. On each later scene load it shows the interstitial and then requests a new one. When the
 * banner loads and both button textures are set, an immediate-mode GUI button appears above the
 * banner and opens a store page.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
public class ads : MonoBehaviour {
    public string adUnitId;
    public string adInterstitialId;

    public bool autoLoadBanner = true;
    public bool autoLoadInterstitial = true;

    private GUIContent contentButton;
    public Texture2D btnRemoveAdsOn;
    public Texture2D btnRemoveAdsOff;

    private bool showRemoveAds;

    private const float DEFAULT_DPI = 160;
    private bool firstInstance = false;
    private BannerView bannerView;
    private InterstitialAd interstitial;


	public bool FirstInstance
    {
        get { return firstInstance; }
    }

    void OnLevelWasLoaded(int lvl)
    {
       showInterstitial();
    }

    void Awake()
    {
        // When more than one ads object exists, the newly awakened one destroys its own
        // GameObject; firstInstance is still false here because it is set only after this check.
        ads[] objs = FindObjectsOfType(typeof(ads)) as ads[];

        
        if (objs.Length > 1  &&!firstInstance)    
            Destroy(this.gameObject);


		firstInstance = true;
		DontDestroyOnLoad(this.gameObject); 
    }

	// Use this for initialization
    void Start()
    {
        if (autoLoadBanner == true)
        {
            RequestBanner();
        }

        if (autoLoadInterstitial == true)
        {
            RequestInterstitial();
        }


        contentButton = new GUIContent();

    }

    public void RequestBanner()
    {
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }
    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(adInterstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void showInterstitial()
    {
        // Shows only an ad that has finished loading, then loads the next one so it can be ready
        // for the following scene.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    public bool showInterstitial(GameObject obj)
    {
        return false;
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        if (btnRemoveAdsOn == null || btnRemoveAdsOff == null)
            return;

        showRemoveAds = true;
        
    }
    
    void OnDestroy()
    {
    }

    private static float GetDPI()
    {
        // Screen.dpi reports 0 when the density is unknown, so 160 is used instead, giving a scale
        // of 1.
        return Screen.dpi == 0 ? DEFAULT_DPI : Screen.dpi;
    }

    private static float GetScale()
    {
        return GetDPI() / DEFAULT_DPI;
    }

    public int DpToPixel(int dp)
    {
        // Adding 0.5 before truncating rounds to the nearest pixel, so 50 dp at 240 dpi gives 50 ×
        // 1.5 + 0.5 = 75.5, which becomes 75.
        return (int) (dp*GetScale()+0.5f);
    }

    public int DpToPixel(float dp)
    {
        return (int)(dp * GetScale() + 0.5f);
    }


    void OnGUI()
    {
        if (showRemoveAds == false)
            return;

		float width = DpToPixel(320);
		float height = DpToPixel(50);
        float imgWidth = btnRemoveAdsOn.width;
        float imgHeight = btnRemoveAdsOff.height;
        // The button is scaled to 320 dp wide, keeps the texture's aspect ratio, and sits just
        // above the 50 dp banner at the bottom of the screen.
        float scale = width / imgWidth;

        Rect positionButton = new Rect(0, Screen.height - imgHeight*scale - height, imgWidth * scale, imgHeight*scale);
		
        GUIStyle btnRemoveAds = new GUIStyle();
        btnRemoveAds.normal.background = btnRemoveAdsOff;
        btnRemoveAds.active.background = btnRemoveAdsOn;

        if (GUI.Button(positionButton, contentButton, btnRemoveAds))
        {
            // The paid build's identifier ends in "Pro".
            Application.OpenURL("market://details?id=" + Application.identifier + "Pro");
        }

    }
}

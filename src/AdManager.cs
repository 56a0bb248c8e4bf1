/*
 * Holds the ad settings edited in the inspector: banner and interstitial unit ids for each
 * platform, banner size and screen corner, and switches for interstitials on startup, win and
 * fail. It is a singleton that GameManager calls to show or hide the banner and to decide when to
 * display an interstitial.
 */
using ALRORIOBased;
using UnityEngine;

public class AdManager : ALRORIOSingleton<AdManager> {

    
    /// <summary>
    /// GameManager.Start reads this flag. When it is true, GameManager waits three seconds after
    /// showing the banner and then displays an interstitial.
    /// </summary>
    public bool InterstitialOnStartup = false;
	public bool bannerEnabled = false;
	public string androidBannerUnitId;
	public string iosBannerUnitId;

    public AdMobBanner bannerType;

    public string androidInterstitialUnitId;
	public string iosInterstitialUnitId;
	public bool InterstitialOnFailed = true;    
    public bool InterstitialOnWin = true;

    public enum AdMobBanner
	{
		Phone_320x50,
		Tablet_300x250,
		Tablet_468x60,
		Tablet_728x90,
		SmartBanner
	}
	
	public enum AdMobLocation
	{
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight,
	}
	
	public AdMobLocation bannerLocation = AdMobLocation.TopCenter;

    public bool interstitialEnabled = true;

    [Header("More Gamers banners")]
    public bool MoreGamersBanners = true;
    public bool MoreGamersSquare = true;
    
   
    void Start()
    {
    }

	
	public void ShowBanner() {
	   
	}

    public void LoadMoreGamersBanner()
    {
        
    }

    public void HideBanner() {
		
	}
	
	public void DisplayInterstitial() {
        
    }


    /// <summary>
    /// GameManager.OnWin checks this after a level is won. IsInterstitialOnFailed plays the same
    /// role in OnFail.
    /// </summary>
    public bool IsInterstitialOnWin()
    {
        return InterstitialOnWin;
    }

    public bool IsInterstitialOnFailed()
    {
        return InterstitialOnFailed;
    }
}

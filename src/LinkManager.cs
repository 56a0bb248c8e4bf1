/*
 * Opens external links from UI clicks and adjusts branding at startup based on the page URL the
 * build runs from. Start records Application.absoluteURL, hides every BratalinLogos entry when
 * that URL contains the flashgamelicense address, and shows the y8 object only when it contains
 * "y8.com". The Preloader, logo, Facebook and Twitter handlers return without opening anything
 * when the URL matches the studio-site or flashgamelicense hosts. MoreGames and Y8 open their link
 * unconditionally, and MoreGames reports the press to analytics first.
 */
using UnityEngine;

public class LinkManager : BMBSingleton<LinkManager> 
{  
	public string MoreGamesURL;
	public string MoreGamesURLios;
	public string MoreGamesURLandroid;
	public string PreloaderURL;

	public string LogoURL;
	public string LoadingScreenURL;

	public string FaceBookURL;
	public string TwitterURL;

	public string Y8URL;

	public string BallerArcadeURL;

	public string currentURL;

	[Tooltip("This is the link that the player will be re-directed too IF the press yes, check code for an example")]
	public string RateURLandroid;

	[Tooltip("This is the link that the player will be re-directed too IF the press yes")]
	public string RateURLios;

	public GameObject y8;

	public GameObject[] BratalinLogos;

	private void Start()
	{
		currentURL = Application.absoluteURL;

		if( Application.absoluteURL.Contains("http://www.flashgamelicense.com") || 
		   Application.absoluteURL.Contains("https://www.flashgamelicense.com") )
		{
			foreach( GameObject go in BratalinLogos)
			{
				go.SetActive(false);
			}
		}
		
		// A missing y8 reference only logs a warning, so Start finishes without touching it.
		if( !y8)
		{
			Debug.LogWarning("y8 lgame object not set");
		}
		else
		{
			if( Application.absoluteURL.Contains("y8.com") )
			{
				y8.SetActive(true);
			}
			else
			{
				y8.SetActive(false);
			}
		}
	}
	
	public void ClickedLoadingScreen()
	{
		// Only the studio-site host is skipped here, so flashgamelicense pages still open the
		// loading-screen link, unlike the other guarded handlers.
		if( Application.absoluteURL.Contains("studio-site.example") )
			return;

		Application.OpenURL(LoadingScreenURL);
	}
	
	public void MoreGames ()
	{
		AnalyticsManager.I.OnMoreGamesPressed();
		Application.OpenURL(MoreGamesURL);
	}
	
	public void Preloader ()
	{
		if( Application.absoluteURL.Contains("studio-site.example") || 
		   Application.absoluteURL.Contains("https://www.flashgamelicense.com") ||
		    Application.absoluteURL.Contains("http://www.flashgamelicense.com") )
			return;
		
		Application.OpenURL(PreloaderURL);
	}

	public void ClickedLogo()
	{
		if( Application.absoluteURL.Contains("studio-site.example") || 
		   Application.absoluteURL.Contains("https://www.flashgamelicense.com") ||
		   Application.absoluteURL.Contains("http://www.flashgamelicense.com") )
			return;

		Application.OpenURL(LogoURL);
	}
	
	public void ClickedFaceBook()
	{
		if( Application.absoluteURL.Contains("studio-site.example") || 
		   Application.absoluteURL.Contains("https://www.flashgamelicense.com")  ||
		   Application.absoluteURL.Contains("http://www.flashgamelicense.com") )
			return;

		Application.OpenURL(FaceBookURL);
	}
	
	public void ClickedTwitter()
	{

		if( Application.absoluteURL.Contains("studio-site.example") || 
		   Application.absoluteURL.Contains("https://www.flashgamelicense.com") ||
		   Application.absoluteURL.Contains("http://www.flashgamelicense.com") )
			return;

		Application.OpenURL(TwitterURL);
	}
	
	
	public void Y8()
	{
		Application.OpenURL(Y8URL);
	}
	
}

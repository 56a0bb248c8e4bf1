/*
 * Holds Facebook share settings. Post asks the hosting web page to run its JavaScript share
 * function with the URL-escaped WebLink.
 */
using ALRORIOBased;
using UnityEngine;

public class GameFacebookManager : ALRORIOSingleton<GameFacebookManager> {
	

	#region Properties
	public string link ;
	public string linkName ;
	public string pictureUrl ;
	public string caption ;
	public string description  ;

	[HeaderAttribute("Facebook (Web)")]	
	public string WebLink ;

	public string applicationId = "CHANGE ANDROID MANIFEST!!!";

	public static string screenshotFilename = "facebook.png";

	public void Post()
	{
		Application.ExternalCall("share", WWW.EscapeURL(WebLink));
	}

	#endregion
}

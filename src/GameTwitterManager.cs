/*
 * Holds Twitter share settings. Post asks the hosting web page to run its JavaScript share
 * function with the URL-escaped WebLink.
 */
using ALRORIOBased;
using UnityEngine;

public class GameTwitterManager : ALRORIOSingleton<GameTwitterManager> {  
           
    public string ConsumerKey;
    public string ConsumerSecret;
    
    [HeaderAttribute("Twitter (Web)")]   
    public string  WebLink ;
    public string postText = "Check out this fancy game http://fancygame.example!";
    
    public bool PostImage = false;
    
    public static string screenshotFilename = "twitter.png";

    public void Post()
    {        
        Application.ExternalCall("share",WWW.EscapeURL(WebLink));
        
    }
}

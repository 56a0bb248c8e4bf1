/*
 * Every changePeriod seconds, gives each MoreGamesImageMenu under the menu the next texture,
 * wrapping back to the first after the last.
 */
using ALRORIOBased;
using UnityEngine;

public class ImageChanger : MonoBehaviour
{
    public Texture2D[] textures;
    

    public string folder = "Graphics/MoreGames";

    public float changePeriod = 5; //the time between each frame
    private float nextActionTime;
    private int current = -1;

    void Update ()
    {
        if (Time.time > nextActionTime)  
        {
            // Advances by a fixed step rather than from Time.time, so a lagging timer fires once
            // per frame until it catches up. Because current starts at -1, the first change shows
            // texture 0.
            nextActionTime += changePeriod;
            
            if (++current >= textures.Length) 
            {
                current = 0;
            }

            MoreGamesImageMenu[] moreGamesImageMenus = Menu.Instance.gameObject.GetComponentsInChildren<MoreGamesImageMenu>();
            foreach (MoreGamesImageMenu m in moreGamesImageMenus)
            {
                
                m.Background = textures[current];
                m.BackgroundTap = m.Background;
                m.Init();
            }
        }
    }
}

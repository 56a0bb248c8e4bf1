/*
 * Singleton health counter. Damage subtracts the amount, and every hit at zero or below calls
 * LoseGame, which only logs an error.
 */
using ALRORIOBased;
using UnityEngine;

public class Health : ALRORIOSingleton<Health>
{
    #region Properties

    public int health = 100;
    public int damage;
								
    #endregion 
    
    public void _Health(int amount)
    {
        health -= amount;
        if (health <= 0)
        {
            LoseGame();
        }
    }
    
    public void Damage(int amount)
    {
        _Health(amount);
    }

    public void LoseGame()
    {
        Debug.LogError("Lost Game");
    }
}

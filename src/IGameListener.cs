/*
 * Base component for round events. GameManager finds enabled instances and calls these virtual
 * hooks, which subclasses override and which by default only log the event name.
 */
using ALRORIOBased;
using UnityEngine;


public class IGameListener : MonoBehaviour {
	public virtual  void GameStart()
	{
		Debug.Log("GameStart");
	}
    
    public virtual void GameRestart()
    {
        Debug.Log("GameRestart");
    }

    public virtual  void GamePickup()
	{
		Debug.Log("GamePickup");
	}

	public virtual void GameWon()
	{
		Debug.Log("GameWon");
	}

    public virtual void GameFailed()
    {
        Debug.Log("GameFailed");
    }

    public virtual void GameStopped()
	{
		Debug.Log("GameStopped");
	}


}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background coroutine (or **very** lightweight thread, idk).
/// </summary>
public class BC
{
	private static GameObject _go;

	/// <summary>
	/// People like naming stuff.  
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Background coroutine enumerator.
	/// </summary>
	public IEnumerator IE { get; set; }

	/// <summary>
	/// MonoBehaviour handle for CC things.
	/// </summary>
	public BCMB Bcmb { get; set; }

	/// <summary>
	///     Checks if the BC is running or not.
	///     Can be false if never started or if ended.
	/// </summary>
	public bool IsRunning { get { return Bcmb != null; } }
	
	///<summary>
	/// Coroutine that wraps the provided IEnumerator. 
	/// It starts up a new CC for the provided coroutine, waits for it and then stops itself as completed.
	///</summary>
	public IEnumerator CR_YieldCoroutine( BCMB bcmb, IEnumerator f )
	{
		yield return bcmb.StartCoroutine( f );
		this.Stop(completed:true);
	}

	/// <summary>
	/// Pauses a BC execution.
	/// </summary>
	public void Pause()
	{
		if( IE == null || Bcmb == null)
		{
			throw new System.Exception( "BC never started but you are trying to pause! This message can occur if you've manually adjusted the run settings of the coroutine." );
		}

		PoolBcmb();
	}

	/// <summary>
	///     Resume's a paused BC.
	/// </summary>
	public void Resume()
	{
		if( IE == null || IsRunning == true )
		{
			throw new System.Exception( "BC either not created, or not paused! This message can occur if you've manually adjusted the run settings of the coroutine." );
		}

		BCManager.Continue( this );
	}

	/// <summary>
	///     Stops the BC, and disposes it.
	///     Maybe, if completed, call the completion callback.
	/// </summary>
	/// <param name="completed">True if finished successfully. False if cancelled manually.</param>
	public virtual void Stop( bool completed = false )
	{
		PoolBcmb();
		IE = null;

		BCManager.Running.Remove( this );
	}

	/// <summary>
	///     Kills own background coroutine MonoBehaviour.
	/// </summary>
	protected void PoolBcmb()
	{
		if( IsRunning == true )
		{
			Bcmb.StopAllCoroutines();
			PoolerComponent<BCMB>.Pool( Bcmb );

			Bcmb = null;
		}
	}

	/// <summary>
	/// Executed action while predicate is true.
	/// </summary>
	/// <param name="action"></param>
	/// <param name="cond"></param>
	public static IEnumerator CR_DoWhileCond<T>( System.Action action, BC.Predicate cond ) 
		where T:YieldInstruction, new()
	{
		while( cond() )
		{
			action();
			yield return new T();
		}
	}

	/// <summary>
	/// Predicate definition.
	/// </summary>
	public delegate bool Predicate();
}

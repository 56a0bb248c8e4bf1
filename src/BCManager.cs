using System.Collections.Generic;
using UnityEngine;

public class BCManager : MonoBehaviour
{
	#region References
	/// <summary>
	/// Static instance.
	/// </summary>
	public static BCManager I;
	#endregion

	#region Properties
	/// <summary>
	///     Provides access to the GameObject containing thi manager.
	/// </summary>
	public static GameObject ThisGo { get; private set; }

	/// <summary>
	/// All BC's that should be paused.
	/// </summary>
	public static List<BC> Running { get; set; }
	#endregion

	#region Unity Lifecycle
	private void Awake()
	{
		if( I != null )
		{
			Destroy( this.gameObject );
			return;
		}
		I = this;

		ThisGo = this.gameObject;
		DontDestroyOnLoad ( this );

		Running = new List<BC>();
	}
	#endregion

	#region Public API

	/// <summary>
	///     Begins a coroutine.
	/// </summary>
	/// <param name="bc">BC reference forming a newly coroutine object.</param>
	/// <param name="f">IEnumerator containing the coroutine code.</param>
	/// <param name="source">Monobeh handle for the coroutine.</param>
	/// <param name="name">A string used for identification purpose.</param>
	public static void Begin(
		ref BC bc,
		System.Collections.IEnumerator f,
		MonoBehaviour source,
		string name = "??"
		)
	{
		if( BcIsRunning( bc ) )
		{
			bc.Stop( completed: false );
		}

    	bc = new BC();
		bc.IE = f;

		StartBc( bc );
	}

	/// <summary>
	///     Begins a coroutine with completion callbacks.
	/// </summary>
	/// <param name="bca">BC reference forming a newly coroutine object.</param>
	/// <param name="f">IEnumerator containing the coroutine code.</param>
	/// <param name="source">Monobeh handle for the coroutine.</param>
	/// <param name="onComplete">Callback for successful coroutine completion, null if no desire for it.</param>
	/// <param name="onFail">Callback for unsuccessful coroutine pause, null if no desire for it.</param>
	/// <param name="name">A string used for identification purpose.</param>
	public static void Begin(
		ref BCAdvanced bca,
		System.Collections.IEnumerator f,
		MonoBehaviour source,
		System.Action onComplete = null,
		System.Action onFail = null,
		string name = "??"
		)
	{
		if( BcIsRunning( bca ) )
		{
			bca.Stop( completed: false );
		}

		bca = new BCAdvanced();
		bca.IE = f;
		bca.OnComplete = onComplete;
		bca.OnFail = onFail;

		StartBc( bca );
	}

	/// <summary>
	///     Helper method to start the provided BC components.
	/// </summary>
	private static void StartBc( BC bc )
	{
		CreateAndStartBCMB( bc );
	}

	/// <summary>
	///     Creates a MonoBehaviour to provide CC access for each BC?
	/// </summary>
	private static void CreateAndStartBCMB( BC bc )
	{
		bc.Bcmb = PoolerComponent<BCMB>.Get();

		if( bc.Bcmb == null )
		{
			bc.Bcmb = ThisGo.AddComponent<BCMB>();
		}
		else
		{
			bc.Bcmb.enabled = true;
		}

		bc.Bcmb.StartCoroutine( bc.CR_YieldCoroutine( bc.Bcmb, bc.IE ) );
	}

	/// <summary>
	///     Resumes a paused BC.
	/// </summary>
	public static void Continue( BC bc )
	{
		CreateAndStartBCMB( bc );
	}

	/// <summary>
	///     Checks if its possible to resume the provided BC.
	/// </summary>
	public static bool BcIsRunning( BC bc )
	{
		return bc != null && bc.IsRunning;
	}
	#endregion
}

using UnityEngine;

/// <summary>
/// Background coroutine with final state callback.
/// </summary>
public class BCAdvanced : BC
{
	/// <summary>
	/// Callback that triggers when the coutine runs as expected.
	/// </summary>
	public System.Action OnComplete { get; set; }

	/// <summary>
	/// Callback that triggers when the coroutine is paused in an unexpected way.
	/// </summary>
	public System.Action OnFail { get; set; }

	/// <summary>
	/// Stops execution and calls the appropriate callback.
	/// </summary>
	/// <param name="completed">Wether the coroutine ended after all computation or predicament was met ALA break.</param>
	public override void Stop( bool completed = false )
	{
		base.Stop( completed );

		if( completed )
		{
			if( OnComplete != null )
				OnComplete();
		}
		else
		{
			if( OnFail != null )
				OnFail();
		}
	}
}

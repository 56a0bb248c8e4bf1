using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps disabled components for reuse.
/// </summary>
public static class PoolerComponent<T> where T : Behaviour
{
	private static readonly Stack<T> pool = new Stack<T>();

	/// <summary>
	/// A pooled component, or null when none is left.
	/// </summary>
	public static T Get()
	{
		while (pool.Count > 0)
		{
			T component = pool.Pop();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public static void Pool(T component)
	{
		component.enabled = false;
		pool.Push(component);
	}
}

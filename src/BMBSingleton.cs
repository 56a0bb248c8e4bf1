using UnityEngine;

/// <summary>
/// The last instance to wake is I; ThisT is its cached transform.
/// </summary>
public class BMBSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T I;

	public Transform ThisT { get; private set; }

	protected virtual void Awake()
	{
		I = this as T;
		ThisT = transform;
	}
}

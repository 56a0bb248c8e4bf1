namespace ALRORIOBased
{
}

/// <summary>
/// The same singleton as BMBSingleton, under the name that the managers use.
/// </summary>
public class ALRORIOSingleton<T> : BMBSingleton<T> where T : UnityEngine.MonoBehaviour
{
}

// Stand-ins for the vehicle asset's parts that the game switches or calls: CarVisuals (enabled
// only), CarDamage (DoBounce repairs a deformed mesh, a renderer's work, so it is plain) and
// CarTelemetry (its Target).
using UnityEngine;

public class CarVisuals : MonoBehaviour
{
}

public class CarDamage : MonoBehaviour
{
	public void DoBounce()
	{
	}
}

public class CarTelemetry : MonoBehaviour
{
	public CarControl Target;
}

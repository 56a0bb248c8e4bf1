// Stand-in for the vehicle asset's follow camera: the settings that CameraManager gives it.
// Moving a camera is a renderer's work, so nothing moves here.
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float height;
	public float distance;
	public float targetHeightRatio;
	public float heightDamping;
	public float rotationDamping;
	public bool followVelocity;
	public float velocityDamping;
	public bool reset;
}

/*
 * Makes the camera trail a target by driving the CamSmoothFollow component on the same object.
 * Start adds that component if it is missing, remembers the starting pose and applies the
 * settings. SetTarget, SwitchTarget and NextCam change the target or the preset index and then
 * call SetCamera again. SetCamera copies the chosen distance and height preset, together with the
 * damping and velocity fields, onto the follower. SetStartingPosition clears the targets and snaps
 * the camera back to the remembered pose.
 */
using ALRORIOBased;
using UnityEngine;

public class CameraManager : ALRORIOSingleton<CameraManager> 
{
    public Transform target;    
    [System.Serializable]
	public class CamPostions
	{
    	public float camDistance;
    	public float camHeight;
    }

    private Vector3 startingPosition;
    private Quaternion startingRotation;

    /// <summary>
    /// Distance and height presets. camIndex selects the active one and NextCam cycles through
    /// them.
    /// </summary>
    [SerializeField]
    public CamPostions[] camPositions;
    [HideInInspector]
    public int camIndex;

	public float targetHeightRatio = 0.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public bool followVelocity = true;
	public float velocityDamping = 5.0f;
	
	void Start() 
	{
		CamSmoothFollow camSmoothFollow = GetComponent<CamSmoothFollow>();
		if (camSmoothFollow == null)
		{
			camSmoothFollow = gameObject.AddComponent<CamSmoothFollow>();
		}
        startingPosition = transform.position;
        startingRotation = transform.rotation;
        SetCamera();
	}

    public void SetStartingPosition()
    {
        // With target cleared, later SetCamera calls return early until a new target is set.
        target = null;
        CamSmoothFollow camSmoothFollow = GetComponent<CamSmoothFollow>();
        camSmoothFollow.target = null;
        transform.position = startingPosition;
        transform.rotation = startingRotation;
    }

    public void SetTarget(Transform t)
    {
        target = t;
        
        SetCamera();
    }

    void SetCamera()
    {
        // With no target the follower's settings are left as they were.
        if (!target)
        {
            return;
        }

        CamSmoothFollow camSmoothFollow = GetComponent<CamSmoothFollow>();
	    if (camSmoothFollow == null)
	    {
		    Debug.LogError("No main camera!!!");
		    return;
	    }
	    // camIndex must be a valid index into camPositions, so an empty array throws here.
	    camSmoothFollow.height = camPositions[camIndex].camHeight;
	    camSmoothFollow.distance = camPositions[camIndex].camDistance;
	    // Aims at a child named "CoM" when one exists, otherwise at the target itself.
	    Transform transFormToLookAt = target.FindChild("CoM");
	    if (transFormToLookAt == null)
	    {
		    transFormToLookAt = target;
	    }
	    camSmoothFollow.target = transFormToLookAt;
	    camSmoothFollow.targetHeightRatio = targetHeightRatio;
	    camSmoothFollow.heightDamping = heightDamping;
	    camSmoothFollow.rotationDamping = rotationDamping;
	    camSmoothFollow.followVelocity = followVelocity;
	    camSmoothFollow.velocityDamping = velocityDamping;
	    camSmoothFollow.reset = true;
    }

    public void NextCam()
    {
        // Wraps around: with 3 presets, index 2 goes back to 0.
        if (camIndex < camPositions.Length - 1)
        {
            camIndex++;
        }
        else
        {
            camIndex = 0;
        }
        
        SetCamera();        
    }

    public void SwitchTarget(Transform camTarget, bool fly)
    {
        target = camTarget;
        SetCamera();
    }

    public void SwitchTarget(Transform camTarget)
    {
        target = camTarget;
        SetCamera();
    }
}

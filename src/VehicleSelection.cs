/*
 * Runs the vehicle-selection screen, where a camera glides between fixed points, one for each
 * playable vehicle. The vehicle at the current point becomes SelectedVehicle. currentVehicleIndex
 * and nextVehicleIndex step through camPositions together and wrap around. SelectVehicle uses the
 * current index into PlayableVehicles and refreshes ReferenceManager, so PlayableVehicles needs at
 * least as many entries as camPositions. ShowVehicleSelection switches cameras and menu, restores
 * the vehicle's start pose and begins the first move.
 */
using System.Collections;
using ALRORIOBased;
using UnityEngine;

public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{
    
    [Tooltip("If disabled the menu Item is also automatically hidden")]
    public bool Disabled = false;
    
    [Tooltip("This is the camera used for the vehicle selection")]
    public GameObject vehicleSelectionCam;

    [Tooltip("this is the index of the current camera position within the Cam Positions array ALWAYS needs to be 0")]
    public int currentVehicleIndex = 0;
    
    [Tooltip("This is the next vehicle index always need to be set to 1 more than current vehicle cam")]
    private int nextVehicleIndex = 1;

    [Tooltip("The speed from 0-1 we want the camera to move")] 
    public float camMoveSpeed;

    [Tooltip("The positions of each camera, just use empty game objects ")]
    public Transform[] camPositions;
    
    [Tooltip("This is the vehicles you will put in there, make sure that each vehicle is a duplicate of the main vehicle, Rename it and save it as a seperate prefab, but also make sure that the vehicles in here are the ACTUAL vehicles the player will use")]
    public GameObject[] PlayableVehicles;

    [Tooltip("This is the currently selected vehicle")] 
    public GameObject SelectedVehicle;

    [Tooltip("The GUI elements to hide")]
    public GameObject[] GuiButtons;

    private bool moving = false;

    
    public void ShowVehicleSelection()
    {
        P_Levels.I.mainCamera.SetActive(false);
        P_Levels.I.vehicleSelectionCamera.SetActive(true);
        Menu.Instance.Activate("VehicleSelection");
        // Puts the selected vehicle back at the start pose stored on its Player component.
        VehicleSelection.I.SelectedVehicle.transform.position = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingPos;
        VehicleSelection.I.SelectedVehicle.transform.rotation = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingRot;
        // With 3 points, current is set to 2 and next to 0, so the glide goes from point 2 to
        // point 0. After that the indices become 0 and 1 and vehicle 0 is selected.
        currentVehicleIndex = camPositions.Length-1;
        nextVehicleIndex = 0;
        SelectNextVehicle();
    }
    // Use this for initialization
    void Start ()
    {
        SelectVehicle();
        if (Disabled)
        {
            foreach (GameObject button in GuiButtons)
            {
                button.SetActive(false);
            }
        }
    }

    public void SelectVehicle()
    {
        SelectedVehicle = PlayableVehicles[currentVehicleIndex];
        // ReferenceManager is refreshed after every change of SelectedVehicle.
        ReferenceManager.I.RefreshRefrences();
    }

    public void PlaceVehicleAtStartingPosition()
    {
        SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
        SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.localRotation;    
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        // The start and end positions were captured when the coroutine was created, so advancing
        // the indices here does not change this glide's path.
        SwitchToNextVehicle();
        SelectVehicle();
        var i = 0.0f;
        // time acts as a duration in seconds: camMoveSpeed 0.5 gives a rate of 2, so i reaches 1
        // after about half a second.
        var rate = 1.0f / time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return new WaitForEndOfFrame();
        }
    }

    public void SelectNextVehicle()
    {
        // A click while the camera still moves ends that move, so only one moves it.
        StopAllCoroutines();
        StartCoroutine(MoveObject(vehicleSelectionCam.transform, camPositions[currentVehicleIndex].position, camPositions[nextVehicleIndex].position,camMoveSpeed));
    }

    void SwitchToNextVehicle()
    {
        // Each index wraps to 0 after the last point, so with 3 points they cycle 0, 1, 2, 0.
        if (nextVehicleIndex >= camPositions.Length-1)
        {
            nextVehicleIndex = 0;
        }
        else
        {
            nextVehicleIndex++;
        }

        if (currentVehicleIndex >= camPositions.Length-1)
        {
            currentVehicleIndex = 0;
        }
        else
        {
            currentVehicleIndex++;
        }
    }

}

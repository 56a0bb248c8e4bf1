using UnityEngine;
using System.Collections;

public class ReferenceManager : BMBSingleton<ReferenceManager>
{
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public CarControl carControl;//gets references from vechile selection for the current vechile and is used by others
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public Player player;//gets references from vechile selection for the current vechile and is used by others
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public ScoreSystem scoreSystem; //gets references from vechile selection for the current vechile and is used by others

    public void Start()
    {
        StartCoroutine(WaitToGetReferences());
        RefreshRefrences();
    }

    /// <summary>
    /// Wait one second to get all crucial references set via Loading through other scripts
    /// </summary>
    /// <returns> get player references</returns>
    IEnumerator WaitToGetReferences()
    {
        yield return new WaitForSeconds(1);
        RefreshRefrences();
    }
    /// <summary>
    /// Not good pratice, was done like this due to prototype nature of game dues date to launch.
    /// </summary>
    public void RefreshRefrences()
    {
        carControl  = VehicleSelection.I.SelectedVehicle.GetComponent<CarControl>();
        player  = VehicleSelection.I.SelectedVehicle.GetComponent<Player>();
        scoreSystem = VehicleSelection.I.SelectedVehicle.GetComponent<ScoreSystem>();
    }
}

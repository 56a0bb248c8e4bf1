using UnityEngine;



/*
 * RacingWaypoints
 * 
 * This class is a container for all the waypoint objects. It can have
 * more than 1 child
 */
public class RacingWaypoints : ImlMapEditorPiece {

}

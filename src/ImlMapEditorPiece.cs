using UnityEngine;

/// <summary>
/// The base of the pieces that the level editor places on a map.
/// </summary>
public class ImlMapEditorPiece : MonoBehaviour
{
}

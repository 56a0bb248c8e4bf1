/*
 * Empty MonoBehaviour on which BCManager starts and pools each background coroutine.
 */
using UnityEngine;

public class BCMB : MonoBehaviour 
{
}

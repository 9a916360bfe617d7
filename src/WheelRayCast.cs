/*
 * Component carrying only a static ParkingDone flag shared by all scripts.
 */
using UnityEngine;

public class WheelRayCast : MonoBehaviour {

	public static bool ParkingDone;
}

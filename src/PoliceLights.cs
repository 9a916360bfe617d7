/*
 * Static flag, shared across levels and tests, that the siren button toggles.
 */
using UnityEngine;

public class PoliceLights : MonoBehaviour {

	public static bool Lights_Status;
}

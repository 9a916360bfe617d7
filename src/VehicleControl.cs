/*
 * Component exposing a single hudSpeed value and no behaviour.
 */
using UnityEngine;

public class VehicleControl : MonoBehaviour {

	public float hudSpeed;
}

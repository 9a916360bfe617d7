// Replacement for the waypoint mover that drives the traffic cars: only its Pause and Resume.
using UnityEngine;

public class hoMove : MonoBehaviour {
	public void Pause()
	{
		enabled = false;
	}

	public void Resume()
	{
		enabled = true;
	}
}

/*
 * Sets up one police vehicle when the scene starts. The first true flag, checked in the order
 * isPoliceCar, isPoliceBike, isPoliceHEli, decides which vehicle, canvas, camera, traffic and
 * siren objects are switched on or off. If no flag is set, none of these objects change, and only
 * NextObjective is shown.
 */
using UnityEngine;

public class VehiclesManager : MonoBehaviour {

	public GameObject HeliCanvass;
	public GameObject HEli;
	public GameObject Hudcam;
	public GameObject PoliceCars;
	public GameObject PoliceBike;
	public GameObject PoliceCarCanvas;
	public GameObject PoliceBikeCanvas;
	public bool isPoliceCar;
	public bool isPoliceBike;
	public bool isPoliceHEli;
	public GameObject NextObjective;
	public GameObject Traffic1;
	public GameObject Traffic2;

	public GameObject PoliceSiren;
	public GameObject Lifee;

	// Use this for initialization
	void Start () {

		// If more than one flag is true, only the earliest branch runs, so car wins over bike and
		// bike wins over helicopter.
		if (isPoliceCar) {

			PoliceCars.SetActive(true);
			HeliCanvass.SetActive (false);
			HEli.SetActive (false);
			Hudcam.SetActive (true);
			PoliceBike.SetActive (false);
			PoliceCarCanvas.SetActive (true);
			PoliceBikeCanvas.SetActive (false);
			Traffic1.SetActive(true);
			Traffic2.SetActive(false);
				PoliceSiren.SetActive(true);
		} else if (isPoliceBike) {

			PoliceCars.SetActive(false);
			HeliCanvass.SetActive (false);
			HEli.SetActive (false);
			Hudcam.SetActive (false);
			PoliceBike.SetActive (true);
			PoliceCarCanvas.SetActive (false);
			PoliceBikeCanvas.SetActive (true);
			Traffic1.SetActive(false);
			Traffic2.SetActive(true);
				PoliceSiren.SetActive(false);
		} else if (isPoliceHEli) {
		
			// This branch leaves Traffic1 and Traffic2 as they are and also hides Lifee.
			PoliceCars.SetActive(false);
			HeliCanvass.SetActive (true);
			HEli.SetActive (true);
			Hudcam.SetActive (false);
			PoliceBike.SetActive (false);
			PoliceCarCanvas.SetActive (false);
			PoliceBikeCanvas.SetActive (false);
			PoliceSiren.SetActive(false);
			Lifee.SetActive(false);
			}

		if (NextObjective != null) {

			NextObjective.SetActive(true);
				}

		// All flags are cleared once the setup has been applied.
		isPoliceCar = false;
		isPoliceBike = false;
		isPoliceHEli = false;
	
	
	}
}

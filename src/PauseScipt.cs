/*
 * Pauses and resumes play by setting Time.timeScale and switching the pause dialog, camera, help
 * button and vehicle HUD objects on or off. PauseButtonAction hides the controls, freezes the
 * rigidbody of the object tagged PoliceVehicle, saves that object's name under the PlayerPrefs key
 * "VehicleName" and pauses the Player audio. resumeGame later reads that key to choose which
 * vehicle canvas to show again. The restart and main-menu actions set timeScale back to 1 before
 * loading a scene, because timeScale is global and would otherwise stay at 0 after the load.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PauseScipt : MonoBehaviour
{
	public GameObject pauseDialouge;
	/// <summary>
	/// Only the PauseGame and ResumeGame wrappers check this flag. PauseButtonAction calls
	/// pauseGame directly, so it pauses even when the game is already paused.
	/// </summary>
	bool gamePaused;
	public GameObject Race;
	public GameObject Break;
	public GameObject Slide;
	public GameObject CameraBtn;
	public GameObject helpBtn;
	public GameObject MapCam;
	bool press;
	public AudioClip SirenSound;
	public GameObject HeliCanvass;
	public GameObject Hudcam;
	public GameObject PoliceCarCanvas;
	public GameObject PoliceBikeCanvas;
	public GameObject HeliJoy;

	void Start()
	{
		press = false;
	}
	public void PauseGame()
	{
		if (!gamePaused)
		{
			pauseGame();
		}
	}
	public void ResumeGame()
	{
		if (gamePaused)
		{
			resumeGame();
		}
		// This step runs after resumeGame has set the vehicle's rigidbody to kinematic, so the
		// vehicle ends up free to move. It also runs when the game was not paused.
		if (GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>())
		{
			GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	public void PauseButtonAction()
	{
		CameraBtn.SetActive(false);
		helpBtn.SetActive(false);
		pauseGame();
		MapCam.SetActive(false);
		if (GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>())
		{
			GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>().isKinematic = true;
		}
		// resumeGame matches this saved name against "PoliceCar", "Motorbike", "BikeCollider" and
		// "HeliCollider" to decide which HUD to restore.
		PlayerPrefs.SetString("VehicleName", GameObject.FindWithTag("PoliceVehicle").name);
		PlayerPrefs.Save();
		Debug.Log(PlayerPrefs.GetString("VehicleName"));
		HeliCanvass.SetActive(false);
		Hudcam.SetActive(false);
		PoliceCarCanvas.SetActive(false);
		PoliceBikeCanvas.SetActive(false);
		HeliJoy.SetActive(false);
		if (GameObject.FindWithTag("Player"))
		{
			GameObject.FindWithTag("Player").GetComponent<AudioSource>().Pause();
		}
	}
	public void pauseGame()
	{
		showPauseDialouge();
		// A timeScale of 0 stops physics and scaled-time waits such as WaitForSeconds.
		Time.timeScale = 0;
		gamePaused = true;

	}
	public void resumeGame()
	{
		Time.timeScale = 1;
		gamePaused = false;
		pauseDialouge.SetActive(false);
		MapCam.SetActive(true);
		CameraBtn.SetActive(true);
		helpBtn.SetActive(true);
		if (GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>())
		{
			GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>().isKinematic = true;
		}
		// For example, a saved "BikeCollider" shows only PoliceBikeCanvas. A name outside the four
		// listed leaves every canvas hidden, as PauseButtonAction left it. HeliJoy is turned back
		// on only in the helicopter branch.
		if (PlayerPrefs.GetString("VehicleName").Equals("PoliceCar"))
		{
			HeliCanvass.SetActive(false);
			Hudcam.SetActive(true);
			PoliceCarCanvas.SetActive(true);
			PoliceBikeCanvas.SetActive(false);
		}
		else if (PlayerPrefs.GetString("VehicleName").Equals("Motorbike") || PlayerPrefs.GetString("VehicleName").Equals("BikeCollider"))
		{
			HeliCanvass.SetActive(false);
			Hudcam.SetActive(false);
			PoliceCarCanvas.SetActive(false);
			PoliceBikeCanvas.SetActive(true);
		}
		else if (PlayerPrefs.GetString("VehicleName").Equals("HeliCollider"))
		{
			HeliCanvass.SetActive(true);
			Hudcam.SetActive(false);
			PoliceCarCanvas.SetActive(false);
			PoliceBikeCanvas.SetActive(false);
			HeliJoy.SetActive(true);
			GameObject.FindWithTag("Player").GetComponent<AudioSource>().Play();
		}
	}
	public void showPauseDialouge()
	{
		pauseDialouge.SetActive(true);
	}
	void OnDisable()
	{
	}
	public void restartButtonAction()
	{
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
	}
	public void mainmeuButtonAction()
	{
		// The banner is hidden before the main menu scene loads.
		Time.timeScale = 1;
		MoPubAds.hideBanner(false);
		Application.LoadLevel("MainMenu");
	}
	public void SirenButton_Start()
	{
		// Flips the static flag that PoliceLights shares, so each press turns the lights on or
		// off.
		if (PoliceLights.Lights_Status)
		{
			PoliceLights.Lights_Status = false;
		}
		else
		{
			PoliceLights.Lights_Status = true;
		}
	}
	public void SirenButton_End()
	{
	}
}

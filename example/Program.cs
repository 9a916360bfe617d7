/*
 * Runs a scripted play-through of the level on the console. The vehicle comes from the first
 * argument. Each step hands in one input, then frames are played and a one-line summary of the
 * resulting state is printed.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for the GamePlay level: loads it, runs frames, hands in the player's touches and
/// the physics contacts, and prints what the scripts did after each step.
/// </summary>
public static class Program {

	static Level level;

	public static void Main(string[] args)
	{
		level = Level.Load(args.Length > 0 ? args[0] : "car");
		Play("level started", () => { });
		Play("first pick point entered", () => level.firstObjective.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider));
		Play("last pick point entered", () => level.lastObjective.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider));
		Play("pause pressed", level.pause.PauseButtonAction);
		Play("resume pressed", level.pause.ResumeGame);
		Play("siren pressed", level.pause.SirenButton_Start);
		// Only gameObject is set on the hand-made Collision, so scripts can read nothing else from
		// it.
		Play("traffic hit", () => level.vehicle.SendMessage("OnCollisionEnter", new Collision { gameObject = level.trafficCar }));
		Play("traffic left", () => level.vehicle.SendMessage("OnCollisionExit", new Collision { gameObject = level.trafficCar }));
		// All ten hits arrive before any frame runs.
		Play("ten obstacle hits", () => {
			for (int i = 0; i < 10; i++)
				level.vehicle.SendMessage("OnCollisionEnter", new Collision { gameObject = level.obstacle });
		});
		Play("restart pressed", level.pause.restartButtonAction);
		Play("main menu pressed", level.pause.mainmeuButtonAction);
	}

	// Hands in one step, plays 2.5 seconds of frames, then prints what the scripts changed.
	static void Play(string step, Action action)
	{
		action();
		// Each frame advances the clock by 1/60 times Time.timeScale, so while timeScale is 0
		// these frames still run Update but no wait expires.
		for (int i = 0; i < 150; i++)
			Engine.Frame(1 / 60f);
		var manager = level.manager;
		var canvases = new[] { manager.HeliCanvass, manager.Hudcam, manager.PoliceCarCanvas, manager.PoliceBikeCanvas };
		// Vehicles and canvases are listed by activeSelf; traffic paused is true when the traffic
		// car's hoMove is disabled, and life is the x scale of Life2.
		Console.WriteLine("[{0}] vehicle {1}, canvases {2}, strip \"{3}\" size {4}, arrow at {5} yaw {6:F1}, camera {7}, timeScale {8}, kinematic {9}, VehicleName \"{10}\", siren {11}, traffic paused {12}, life {13:F1}, level {14}, levelState \"{15}\"",
			step, string.Join("/", new[] { manager.PoliceCars, manager.PoliceBike, manager.HEli }.Where(v => v.activeSelf).Select(v => v.name)),
			string.Join("/", canvases.Where(c => c.activeSelf).Select(c => c.name)), level.strip.text, level.strip.fontSize,
			level.arrow.target.name, level.arrow.transform.eulerAngles.y, level.follow.transform.position, Time.timeScale, level.body.isKinematic,
			PlayerPrefs.GetString("VehicleName"), PoliceLights.Lights_Status, !level.trafficCar.GetComponent<hoMove>().enabled,
			level.life.transform.localScale.x, Application.loadedLevelName, PlayerPrefs.GetString("levelState"));
	}
}

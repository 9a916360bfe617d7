/*
 * Builds in code the GamePlay scene's object tree for one chosen vehicle and returns a Level
 * holding the pieces a caller needs. Load switches the level first. It then creates the three
 * vehicles and two pick-point objectives chained first to last. After that come the traffic groups
 * and the manager and pause scripts, which are wired to the same canvas objects. Last are an arrow
 * aimed at the first objective and a following camera. Make, Traffic and Objective are the helpers
 * every object goes through, so each object's tag and parent are set when it is created.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the GamePlay level as its scene wires it, with the vehicle "car", "bike" or "heli" chosen.
/// </summary>
public class Level {

	public VehiclesManager manager;
	public PauseScipt pause;
	public Arrow arrow;
	public SmoothFollowCSharp follow;
	public Text strip;
	public GameObject vehicle, life, trafficCar, obstacle;
	public Rigidbody body;
	public Collider vehicleCollider, bikeCollider;
	public PickPointObjective firstObjective, lastObjective;

	public static Level Load(string vehicle)
	{
		// This must come first: switching levels destroys every object that already exists, so
		// anything built before it would be lost.
		Application.LoadLevel("GamePlay");
		var level = new Level();
		var strip = Make("ObjectiveStrip");
		strip.AddComponent<Animation>();
		level.strip = Make("StripText", strip).AddComponent<Text>();
		var lifee = Make("Life");
		level.life = Make("Life2", lifee);
		level.obstacle = Make("Obstacle", null, "obstacles");

		var car = Make("PoliceCar", null, "PoliceVehicle");
		car.AddComponent<carCollision>();
		var carCollider = Make("CarCollider", car, "Car").AddComponent<BoxCollider>();
		carCollider.transform.position = new Vector3(10, 0, 20);
		carCollider.transform.eulerAngles = new Vector3(0, 90, 0);
		var bike = Make("Motorbike", null, "PoliceVehicle");
		bike.AddComponent<carCollision>();
		level.bikeCollider = Make("BikeCollider", bike, "Bike").AddComponent<BoxCollider>();
		var heli = Make("HelicopterApache", null, "Player");
		heli.AddComponent<AudioSource>();
		// The heli collider sits two levels deep (root, HeliCollider, collider), so its parent is
		// HeliCollider, not the root that holds the Rigidbody.
		var heliCollider = Make("HelicopterApache", Make("HeliCollider", heli, "PoliceVehicle"), "Heli").AddComponent<BoxCollider>();
		foreach (var body in new[] { car, bike, heli })
			body.AddComponent<Rigidbody>();

		// Any value other than "bike" or "heli", including an unknown one, takes the car collider.
		level.vehicleCollider = vehicle == "bike" ? level.bikeCollider : vehicle == "heli" ? heliCollider : carCollider;
		level.vehicle = level.vehicleCollider.transform.parent.gameObject;
		// For the heli, level.vehicle is HeliCollider, which has no Rigidbody, so the body is read
		// from the heli root instead.
		level.body = (vehicle == "heli" ? heli : level.vehicle).GetComponent<Rigidbody>();
		// The last objective is built first so that the first one's next can point at it; both
		// require the chosen collider's tag, such as "Car".
		level.lastObjective = Objective("PickPoint2", "Park at the police station", level.vehicleCollider.tag, new Vector3(-20, 8, 60));
		level.lastObjective.isLastObjective = true;
		level.firstObjective = Objective("PickPoint1", "Reach the pick point", level.vehicleCollider.tag, new Vector3(30, -3, 30));
		level.firstObjective.next = level.lastObjective.gameObject;

		var manager = level.manager = Make("GameManager").AddComponent<VehiclesManager>();
		manager.HeliCanvass = Make("HeliCanvas");
		manager.HEli = heli;
		manager.Hudcam = Make("Hudcam");
		manager.PoliceCars = car;
		manager.PoliceBike = bike;
		manager.PoliceCarCanvas = Make("PoliceCarCanvas");
		manager.PoliceBikeCanvas = Make("PoliceBikeCanvas");
		manager.isPoliceCar = vehicle == "car";
		manager.isPoliceBike = vehicle == "bike";
		manager.isPoliceHEli = vehicle == "heli";
		manager.NextObjective = level.firstObjective.gameObject;
		manager.Traffic1 = Traffic("Traffic1");
		manager.Traffic2 = Traffic("Traffic2");
		manager.PoliceSiren = Make("PoliceSiren");
		manager.Lifee = lifee;
		// The bike's traffic car comes from Traffic2 and the others' from Traffic1; child 0 is the
		// only car a group holds.
		level.trafficCar = (vehicle == "bike" ? manager.Traffic2 : manager.Traffic1).transform.GetChild(0).gameObject;

		var pause = level.pause = manager.gameObject.AddComponent<PauseScipt>();
		pause.pauseDialouge = Make("PauseDialogue");
		pause.pauseDialouge.SetActive(false);
		pause.Race = Make("RaceButton");
		pause.Break = Make("BreakButton");
		pause.Slide = Make("SlideButton");
		pause.CameraBtn = Make("CameraButton");
		pause.helpBtn = Make("HelpButton");
		pause.MapCam = Make("MapCam");
		pause.SirenSound = new AudioClip();
		pause.HeliCanvass = manager.HeliCanvass;
		pause.Hudcam = manager.Hudcam;
		pause.PoliceCarCanvas = manager.PoliceCarCanvas;
		pause.PoliceBikeCanvas = manager.PoliceBikeCanvas;
		// As a child of HeliCanvas, HeliJoy counts as active only while that canvas is active.
		pause.HeliJoy = Make("HeliJoy", manager.HeliCanvass);

		level.arrow = Make("Arrow").AddComponent<Arrow>();
		// From (0, 1, 0), the first objective at (30, -3, 30) lies 30 along both x and z, which
		// the tests expect as a yaw of 45.
		level.arrow.transform.position = new Vector3(0, 1, 0);
		level.arrow.target = level.firstObjective.transform;
		var camera = Make("MainCamera");
		camera.AddComponent<Camera>();
		level.follow = camera.AddComponent<SmoothFollowCSharp>();
		return level;
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		var obj = new GameObject(name);
		obj.tag = tag;
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	static GameObject Traffic(string name)
	{
		var group = Make(name);
		Make("TrafficCar", group, "traffic").AddComponent<hoMove>();
		return group;
	}

	static PickPointObjective Objective(string name, string showText, string objectTag, Vector3 position)
	{
		var obj = Make(name);
		obj.transform.position = position;
		obj.AddComponent<BoxCollider>();
		var indicator = Make("Indicator", obj);
		Make("Ring", indicator);
		Make("Beam", indicator);
		Make("Marker", obj);
		Make("Glow", obj);
		var objective = obj.AddComponent<PickPointObjective>();
		objective.ShowText = showText;
		objective.ObjectTag = objectTag;
		// Objectives start hidden, so each stays out of play until activated; the three direct
		// children are Indicator, Marker and Glow.
		obj.SetActive(false);
		return objective;
	}
}

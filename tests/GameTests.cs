/*
 * xUnit tests that load the level fresh for each vehicle, play frames through the engine and check
 * what the game's scripts did. They cover which objects are shown, timed objective text, arrow and
 * camera aim, pause, restart and siren. They also cover obstacle and traffic contacts and the
 * GameConstants flags. Engine, Time and PlayerPrefs are static and shared by every test, so tests
 * run one at a time. Each Level.Load clears earlier objects, and the constructor and some tests
 * reset the state they read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	public GameTests()
	{
		// Pause tests leave timeScale at 0; xUnit builds a new instance per test, so this resets
		// it before each one.
		Time.timeScale = 1;
	}

	static void Run(float seconds)
	{
		// Loops while the float sum is below seconds, so Run(0.1f) plays about six frames and
		// Run(3) about 180.
		for (float t = 0; t < seconds; t += 1 / 60f)
			Engine.Frame(1 / 60f);
	}

	static string Active(params GameObject[] objects)
	{
		// Names come out in argument order, separated by spaces, so expected strings must list
		// objects in the same order.
		return string.Join(" ", objects.Where(o => o.activeInHierarchy).Select(o => o.name));
	}

	static void Hit(Level level, GameObject other, string message = "OnCollisionEnter")
	{
		level.vehicle.SendMessage(message, new Collision { gameObject = other });
	}

	[Theory]
	[InlineData("car", "PoliceCar Hudcam PoliceCarCanvas Traffic1 PoliceSiren Life")]
	[InlineData("bike", "Motorbike PoliceBikeCanvas Traffic2 Life")]
	[InlineData("heli", "HelicopterApache HeliCanvas Traffic1 Traffic2")]
	public void LevelStartShowsOnlyTheChosenVehicle(string vehicle, string shown)
	{
		var level = Level.Load(vehicle);
		Run(0.1f);
		var m = level.manager;
		Assert.Equal(shown, Active(m.PoliceCars, m.PoliceBike, m.HEli, m.HeliCanvass, m.Hudcam, m.PoliceCarCanvas, m.PoliceBikeCanvas, m.Traffic1, m.Traffic2, m.PoliceSiren, m.Lifee));
		Assert.True(m.NextObjective.activeSelf);
		// The flags set by Level.Load are expected to be cleared once the level has started.
		Assert.False(m.isPoliceCar || m.isPoliceBike || m.isPoliceHEli);
	}

	[Fact]
	public void PickPointShowsItsTextTwoSecondsAfterStartButNotWhilePaused()
	{
		var level = Level.Load("car");
		// 1.5 s is short of the 2 s delay; the next 3 s at timeScale 0 add nothing, and the last
		// second brings scaled time to about 2.5 s.
		Run(1.5f);
		Assert.Equal("", level.strip.text);
		level.pause.PauseButtonAction();
		Run(3);
		Assert.Equal("", level.strip.text);
		level.pause.ResumeGame();
		Run(1);
		Assert.Equal("Reach the pick point", level.strip.text);
		Assert.True(GameObject.Find("ObjectiveStrip").animation.isPlaying);
		Assert.NotEqual(30, level.strip.fontSize);
	}

	[Fact]
	public void PickPointActivatesNextOnlyForItsTag()
	{
		var level = Level.Load("car");
		Run(0.1f);
		// The bike collider is tagged "Bike" while the car's objective wants "Car", so nothing may
		// change.
		level.firstObjective.gameObject.SendMessage("OnTriggerEnter", level.bikeCollider);
		Run(0.1f);
		Assert.False(level.lastObjective.gameObject.activeSelf);
		Assert.True(level.firstObjective.GetComponent<BoxCollider>().enabled);
		Assert.Equal(3, level.firstObjective.transform.childCount);
		Assert.Same(level.firstObjective.transform, level.arrow.target);
		level.firstObjective.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider);
		Run(0.1f);
		Assert.Equal(30, level.strip.fontSize);
	}

	[Fact]
	public void PickPointCompletesOnceAndFreesTheCarTwoSecondsLater()
	{
		var level = Level.Load("car");
		Run(0.1f);
		var pick = level.firstObjective;
		pick.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider);
		Assert.False(pick.GetComponent<BoxCollider>().enabled);
		Assert.Equal(3, pick.transform.childCount);
		Assert.True(level.body.isKinematic);
		// By 1.5 s the three children are gone, but the body stays kinematic until past 2 s.
		Run(1.5f);
		Assert.Equal(0, pick.transform.childCount);
		Assert.True(level.body.isKinematic);
		Run(1);
		Assert.False(level.body.isKinematic);
	}

	[Theory]
	[InlineData("bike", false)]
	[InlineData("heli", false)]
	[InlineData("car", true)]
	public void PickPointFreezesTheVehicleForGood(string vehicle, bool last)
	{
		var level = Level.Load(vehicle);
		Run(0.1f);
		// The car is tested on the last objective and the others on the first; in each case the
		// body must stay kinematic after 3 s.
		var pick = last ? level.lastObjective : level.firstObjective;
		pick.gameObject.SetActive(true);
		pick.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider);
		Run(3);
		Assert.True(level.body.isKinematic);
	}

	[Fact]
	public void ArrowTurnsOnlyAboutTheVerticalAxis()
	{
		var level = Level.Load("car");
		Run(0.1f);
		Assert.Equal(0, level.arrow.transform.eulerAngles.x);
		Assert.Equal(45, level.arrow.transform.eulerAngles.y, 3);
		level.arrow.target = level.lastObjective.transform;
		Run(0.1f);
		Assert.Equal(0, level.arrow.transform.eulerAngles.x);
		// The last objective lies -20 along x and 60 along z from the arrow; atan2(-20, 60) is
		// about -18.435 degrees, which wraps to 341.565.
		Assert.Equal(341.565, level.arrow.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void ArrowPointsAtTheNextObjectiveOfTheCompletedOne()
	{
		var level = Level.Load("car");
		Run(0.1f);
		level.firstObjective.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider);
		Assert.Same(level.lastObjective.transform, level.arrow.target);
		level.lastObjective.gameObject.SendMessage("OnTriggerEnter", level.vehicleCollider);
		// Completing the last objective leaves the arrow where it was.
		Assert.Same(level.lastObjective.transform, level.arrow.target);
		var ice = new GameObject("Ice").AddComponent<RemoveIceObjective>();
		ice.next = level.firstObjective.gameObject;
		ice.ObjectiveCompleted();
		Assert.Same(level.firstObjective.transform, level.arrow.target);
	}

	[Fact]
	public void CameraFollowsBehindTheCarAndHoldsStillWithout()
	{
		var level = Level.Load("car");
		Run(3);
		var camera = level.follow.transform;
		// The car collider sits at (10, 0, 20) facing yaw 90, so the camera is expected 6 units
		// behind it along x.
		Assert.Equal(4, camera.position.x, 1);
		Assert.Equal(20, camera.position.z, 1);
		Assert.Equal(90, camera.eulerAngles.y, 1);
		level = Level.Load("bike");
		Run(3);
		// With the bike chosen, the camera is expected to stay at the origin.
		Assert.Equal("(0.0, 0.0, 0.0)", level.follow.transform.position.ToString());
	}

	[Theory]
	[InlineData("car", "Hudcam PoliceCarCanvas")]
	[InlineData("bike", "PoliceBikeCanvas")]
	[InlineData("heli", "HeliCanvas HeliJoy")]
	public void ResumeBringsBackTheVehiclesCanvases(string vehicle, string canvases)
	{
		var level = Level.Load(vehicle);
		Run(0.1f);
		var p = level.pause;
		p.PauseButtonAction();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("", Active(p.HeliCanvass, p.Hudcam, p.PoliceCarCanvas, p.PoliceBikeCanvas, p.HeliJoy));
		p.ResumeGame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(canvases, Active(p.HeliCanvass, p.Hudcam, p.PoliceCarCanvas, p.PoliceBikeCanvas, p.HeliJoy));
		Assert.Equal("CameraButton HelpButton", Active(p.CameraBtn, p.helpBtn));
		Assert.False(level.body.isKinematic);
	}

	[Fact]
	public void PauseGameDoesNothingWhileAlreadyPaused()
	{
		var level = Level.Load("car");
		level.pause.PauseGame();
		// Hiding the dialogue by hand shows that the second PauseGame call did not show it again.
		level.pause.pauseDialouge.SetActive(false);
		level.pause.PauseGame();
		Assert.False(level.pause.pauseDialouge.activeSelf);
	}

	[Fact]
	public void RestartAndMainMenuLoadTheirLevelAtFullSpeed()
	{
		var pause = Level.Load("car").pause;
		Time.timeScale = 0;
		pause.restartButtonAction();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Time.timeScale = 0;
		pause.mainmeuButtonAction();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SirenButtonFlipsTheLights()
	{
		var pause = Level.Load("car").pause;
		// The flag is static and carries over between tests, so only its flips are checked.
		bool lights = PoliceLights.Lights_Status;
		pause.SirenButton_Start();
		Assert.Equal(!lights, PoliceLights.Lights_Status);
		pause.SirenButton_Start();
		Assert.Equal(lights, PoliceLights.Lights_Status);
	}

	[Fact]
	public void TenthObstacleHitEndsTheGameTwoSecondsLater()
	{
		var level = Level.Load("car");
		// PlayerPrefs outlive each level load, so the saved state is cleared first.
		PlayerPrefs.SetString("levelState", "");
		Run(0.1f);
		for (int i = 0; i < 9; i++)
			Hit(level, level.obstacle);
		// Nine hits and 3 s later, the game must still be running.
		Run(3);
		Assert.False(level.body.isKinematic);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Hit(level, level.obstacle);
		Assert.True(level.body.isKinematic);
		Assert.Equal("Life is ended!!!!", level.strip.text);
		Run(1.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Run(1);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
	}

	[Fact]
	public void TrafficContactPausesTheMoverUntilItEnds()
	{
		var level = Level.Load("car");
		Run(0.1f);
		var mover = level.trafficCar.GetComponent<hoMove>();
		Hit(level, level.trafficCar);
		Assert.False(mover.enabled);
		Hit(level, level.trafficCar, "OnCollisionExit");
		Assert.True(mover.enabled);
	}

	[Fact]
	public void RestoreButtonStaysEnabledUntilAdsAreRemovedAndAllIsUnlocked()
	{
		// Restore is expected to be disabled only when ads are removed and everything is unlocked.
		PlayerPrefs.SetInt("removeads", 0);
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		GameConstants.DisableAds();
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
		Assert.False(GameConstants.isAdsEnabled);
		Assert.True(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 0);
		Assert.False(GameConstants.isRestoreButtonDisabled());
	}

	[Fact]
	public void ResetClearsThePlayStates()
	{
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = 5;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
	}
}

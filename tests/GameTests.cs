/*
 * Exercises the Game scene end to end through Play. Each test starts a level with prepared
 * preferences, then drives it with text commands such as wait, move, click and send. It then
 * checks active objects, texts and sprites, saved preferences, console output and static
 * GameConstants fields. Level builds the shared setup. Tests that call Level more than once reload
 * the scene, and each later call begins again from cleared preferences and fresh console output.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	/// <summary>
	/// Starts the Game scene for one level. The setup runs after Play.Start has cleared preferences
	/// and before the scene loads. unlockedlevels is set to one below the level, so Level(3) saves
	/// 2 and Play.Start derives GameConstants.levelNo as 2. The seeded 70 cash is the base that
	/// later cash checks add to.
	/// </summary>
	static void Level(int level, int bike = 0)
	{
		Start("Game", () =>
		{
			PlayerPrefs.SetInt("level", level);
			PlayerPrefs.SetInt("unlockedlevels", level - 1);
			PlayerPrefs.SetInt("totalcash", 70);
			// The bike index is a static field, not a preference. It is set inside the setup
			// because Play.Start resets it to 0 before running setup.
			GameConstants.selectedCarIndex = bike;
		});
	}

	[Fact]
	public void LevelStartSetsUpTheLevel()
	{
		// With level 3 and bike 1, only the selected bike and only that level's content are
		// expected to be active.
		Level(3, 1);
		Assert.True(Shown("Bike1") && Shown("GamePlay"));
		Assert.False(Shown("Bike0"));
		Assert.Equal("Level 3", Text("LevelNo"));
		Assert.Equal("Drive to checkpoint1. Drive to checkpoint2.", Text("text_current"));
		Assert.True(Shown("levels/Level3"));
		Assert.False(Shown("levels/Level1"));
		Assert.Equal(70, GameConstants.totalCash);
		Assert.Equal("3.Drive the bike to the repair shop.", Text("ObjectiveText"));
		Assert.Equal("seed", Sprite("parking"));
		Renderer chain = Get<Renderer>("Bike1/Chain");
		string before = chain.material.name;
		// The chain material name is expected to change within a tenth of a second. That change is
		// how the test sees the chain animation running.
		Do("wait 0.1");
		Assert.NotEqual(before, chain.material.name);
		// After three seconds the intro dialogue has reported completion on the console and the
		// career clock reads 4:58.
		Do("wait 3");
		Assert.Contains("on object dialouge complete", Output);
		Assert.Equal("4:58", Text("text_gametime"));
		Assert.Equal(100f, GameObject.Find("MainCamera").transform.position.x, 1);
	}

	[Fact]
	public void CareerClockRunsOutToTheFailedDialog()
	{
		// The clock is read at 1.1 and 2.1 seconds to catch a one-second step. The following 299
		// seconds run it out.
		Level(7);
		Do("wait 1.1");
		Assert.Equal("4:60", Text("text_gametime"));
		Do("wait 1");
		Assert.Equal("4:59", Text("text_gametime"));
		Do("wait 299");
		// When time runs out, the game is over and the time-up object shows first. Neither the
		// controls nor the game-over dialog is visible yet.
		Assert.True(GameConstants.isGameOver);
		Assert.True(Shown("timeupObject"));
		Assert.False(Shown("Controller") || Shown("GameOverDialog"));
		// About three seconds later the dialog appears with the failed caption and no next button.
		Do("wait 3.1");
		Assert.True(Shown("GameOverDialog/caption_failed"));
		Assert.False(Shown("GameOverDialog/NextButton"));
	}

	[Fact]
	public void DrivingThroughTheMarkersCompletesTheMission()
	{
		Level(2);
		// The first marker alone must not end the run; the mission completes only after the
		// second.
		Do("move Bike0 120 0 20");
		Assert.False(GameConstants.isGameOver);
		Do("move Bike0 110 0 20");
		// Completion adds the 50 reward to the seeded 70 for 120 and raises unlockedlevels from 1
		// to 2. The reward is saved to preferences as well as shown in the dialog.
		Assert.Equal(120, Pref("totalcash"));
		Assert.Equal(2, Pref("unlockedlevels"));
		Assert.True(Shown("GameOverDialog/caption_levelcomplete"));
		Assert.Equal("50", Text("GameOverDialog/cash"));
		Assert.Equal("120", Text("total_cash"));
		Assert.True(Shown("RateUsDialog"));
		Assert.Contains("showAd interstitialOnGpEnd", Output);
		Assert.False(Shown("Controller"));
		// The rate prompt is dismissed, the level restarts and both markers are driven again. The
		// second completion adds another 50 for 170, so restarting keeps saved cash.
		Do("click RateLaterButton", "click GameOverDialog/RestartButton", "move Bike0 120 0 20", "move Bike0 110 0 20");
		Assert.Equal(170, Pref("totalcash"));
	}

	[Fact]
	public void OnlyExactCountsCompleteALevel()
	{
		Level(1);
		Do("wait 0.1");
		Assert.Equal(0, GameConstants.circlevalue);
		// On level 1 a count of 2 is not accepted as completion. The starting 0 is checked first
		// so the test knows the value it overwrites.
		GameConstants.circlevalue = 2;
		Do("wait 0.1");
		Assert.False(GameConstants.isGameOver);
		// On level 2 one marker is not enough either, and unlockedlevels stays at the seeded 1.
		Level(2);
		Do("move Bike0 120 0 20");
		Assert.False(GameConstants.isGameOver);
		Assert.Equal(1, Pref("unlockedlevels"));
	}

	[Fact]
	public void RateUsAndLaterCloseTheDialog()
	{
		Level(1);
		// The platform is set after the scene loads, so the rate button is expected to open the
		// market link. The next Level call resets it to LinuxPlayer.
		Application.platform = RuntimePlatform.Android;
		Do("move Bike0 110 0 10");
		// While the rate prompt is up, the menu button is inactive. Rating re-enables it and saves
		// rateus as -1.
		Assert.False(Get<DialogButton>("MenuButton").GetActive());
		Do("click RateButton");
		Assert.Contains("OpenURL market://details", Output);
		Assert.False(Shown("RateUsDialog"));
		Assert.True(Get<DialogButton>("MenuButton").GetActive());
		Assert.Equal(-1, Pref("rateus"));
		// Level(1) replaces the console writer, so the DoesNotContain check below sees only the
		// second run.
		Level(1);
		Do("move Bike0 110 0 10", "click RateLaterButton");
		Assert.False(Shown("RateUsDialog"));
		Assert.True(Get<DialogButton>("NextButton").GetActive());
		Assert.DoesNotContain("OpenURL", Output);
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		Level(1);
		// Pausing sets timeScale to 0, shows the pause dialog and hides the controls. Resuming
		// restores 1 and reverses both.
		Do("click PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseDialog"));
		Assert.False(Shown("Controller"));
		Do("click ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseDialog"));
		Assert.True(Shown("Controller"));
		// The first bike object is kept so the test can prove the restart reloads the scene. The
		// new Bike0 must be a different instance. timeScale must be back to 1 even though the
		// restart was clicked while paused.
		GameObject first = GameObject.Find("Bike0");
		Do("click PauseButton", "click PauseDialog/RestartButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotSame(first, GameObject.Find("Bike0"));
		Assert.Equal(1, Time.timeScale);
		// Home from the pause dialog loads the main menu, which opens on bike selection.
		Do("click PauseButton", "click HomeButton");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.True(Shown("BikeSelection"));
	}

	[Fact]
	public void GameOverNextRestartAndHome()
	{
		Level(1);
		// Next saves level as 2 and sets the zero-based levelNo to 1. The reloaded scene then
		// shows level 2 content.
		Do("move Bike0 110 0 10", "click RateLaterButton", "click NextButton");
		Assert.Equal(2, Pref("level"));
		Assert.Equal(1, GameConstants.levelNo);
		Assert.Equal("Level 2", Text("LevelNo"));
		Assert.True(Shown("levels/Level2"));
		Do("move Bike0 120 0 20", "move Bike0 110 0 20", "click RateLaterButton", "click GameOverDialog/RestartButton");
		Assert.Equal("Level 2", Text("LevelNo"));
		Assert.False(Shown("GameOverDialog"));
		// The menu button loads scene index 1, where bike selection is shown.
		Do("move Bike0 120 0 20", "move Bike0 110 0 20", "click RateLaterButton", "click MenuButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("BikeSelection"));
		// Level 15 needs five markers. Completing it shows the level-complete caption with no next
		// button.
		Level(15);
		Do("move Bike0 110 0 150", "move Bike0 120 0 150", "move Bike0 130 0 150", "move Bike0 140 0 150", "move Bike0 150 0 150");
		Assert.True(Shown("GameOverDialog/caption_levelcomplete"));
		Assert.False(Shown("GameOverDialog/NextButton"));
	}

	[Fact]
	public void SirenAndHeadlightsToggle()
	{
		Level(1);
		// Each button toggles its object. One siren click hides the siren and a second shows it
		// again, and the headlight behaves the same way.
		Do("click SirenButton");
		Assert.False(Shown("Siren"));
		Do("click SirenButton", "click headLightsButton");
		Assert.True(Shown("Siren"));
		Assert.False(Shown("HeadLight"));
		Do("click headLightsButton");
		Assert.True(Shown("HeadLight"));
	}

	[Fact]
	public void LevelTimeCountsDownAndEndsTheRun()
	{
		// Level 2's limit shows as minutes and seconds, 2:28 after one second, and as plain
		// seconds once under a minute: 28 after 121 seconds. Thirty more seconds save TimeUp under
		// GameOver and load the Game Over scene.
		Level(2);
		Do("wait 1");
		Assert.Equal("2:28", Text("LevelTime"));
		Do("wait 120");
		Assert.Equal("28", Text("LevelTime"));
		Do("wait 30");
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
		// Level 16 goes to Game Over within the first tenth of a second.
		Level(16);
		Do("wait 0.1");
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void ObjectivePanelAndHelpButtonSwapTheHud()
	{
		// The joystick stays hidden until the objective panel is clicked, which swaps the
		// objective camera for the HUD camera. The help button swaps them back.
		Level(1);
		Assert.False(Shown("Joystick"));
		Do("click ObjectivePanel");
		Assert.True(Shown("Joystick") && Shown("HUDCamera"));
		Assert.False(Shown("ObjectiveCamera"));
		Do("click HelpButton");
		Assert.False(Shown("HUDCamera"));
		Assert.True(Shown("ObjectivePanel"));
	}

	[Fact]
	public void JoystickFollowsTheDragWithinItsRadiusAndSnapsBack()
	{
		Level(1);
		Do("click ObjectivePanel");
		JoyStick stick = Get<JoyStick>("Joystick");
		Vector3 start = GameObject.Find("Joystick").transform.position;
		// The pointer works in screen coordinates, so the joystick's world position is projected
		// through the HUD camera.
		Vector3 p = GameObject.Find("HUDCamera").camera.WorldToScreenPoint(start);
		Host.SetPointer(p, true);
		Host.Frames(1);
		Host.SetPointer(new Vector2(p.x + 72, p.y), true);
		Host.Frames(1);
		// A 72-pixel drag to the right is expected to give 0.5 on x. A drag far outside keeps the
		// vector's length at 1.
		Assert.Equal(0.5f, stick.GetPosition().x, 2);
		Host.SetPointer(new Vector2(p.x + 400, p.y - 400), true);
		Host.Frames(1);
		Assert.Equal(1, stick.GetPosition().magnitude, 2);
		// Releasing the pointer must return the stick's transform exactly to its start position.
		Host.SetPointer(Input.mousePosition, false);
		Host.Frames(1);
		Assert.Equal(start, GameObject.Find("Joystick").transform.position);
	}

	[Fact]
	public void ChaseCameraWidensBlursCyclesAndAvoidsObstacles()
	{
		Level(1);
		BikeControl bike = Get<BikeControl>("Bike0");
		Camera view = Get<Camera>("MainCamera");
		Do("wait 0.1");
		Vector3 chase = view.transform.position;
		// After a tenth of a second the chase camera is about 5 units from (100, 5, 0). The final
		// check compares against this position.
		Assert.Equal(5, (chase - new Vector3(100, 5, 0)).magnitude, 1);
		// An obstacle between camera and target pulls the camera in to under 3 units.
		Do("move Obstacle 100 6 -2.5");
		Assert.True((view.transform.position - new Vector3(100, 5, 0)).magnitude < 3);
		// Speed widens the view: 75 degrees at 150, and 90 at 400 with torque applied. The blur is
		// sampled while torque is on and must drop once torque is 0.
		bike.speed = 150;
		Do("wait 0.1");
		Assert.Equal(75, view.fieldOfView);
		bike.speed = 400;
		bike.curTorque = 100;
		Do("wait 1");
		Assert.Equal(90, view.fieldOfView);
		float blur = Get<MotionBlur>("MainCamera").blurAmount;
		Assert.True(blur > 0.7f);
		bike.curTorque = 0;
		Do("wait 0.1");
		Assert.True(Get<MotionBlur>("MainCamera").blurAmount < blur);
		bike.speed = 0;
		// The obstacle is moved away before cycling views. Two fixed views at (90, 10, -10) and
		// (110, 10, -10) follow, and a third click returns to the chase position within 2 seconds.
		Do("move Obstacle 100 -50 0", "click CameraButton");
		Assert.Equal(new Vector3(90, 10, -10), view.transform.position);
		Do("click CameraButton");
		Assert.Equal(new Vector3(110, 10, -10), view.transform.position);
		Do("click CameraButton", "wait 2");
		Assert.Equal(0, (chase - view.transform.position).magnitude, 2);
	}

	[Fact]
	public void SoundZoneFadesInAndOut()
	{
		Level(1);
		AudioSource sound = Get<AudioSource>("SoundController");
		// Entering the zone at x = 150 starts the sound and fades it in: partway after half a
		// second, full after 1.1 seconds. Leaving fades it to 0 and stops playback.
		Do("move Bike0 150 0 0", "wait 0.5");
		Assert.True(sound.isPlaying);
		Assert.InRange(sound.volume, 0.3f, 0.7f);
		Do("wait 0.6");
		Assert.Equal(1, sound.volume);
		Do("move Bike0 100 0 0", "wait 1.1");
		Assert.Equal(0, sound.volume);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void AnimalRunsItsPathThenTheFollowCamerasSwitch()
	{
		Level(1);
		// After one second the animal runs toward waypoint 1 with the first follow camera active.
		// By seven seconds the second follow camera has taken over.
		Do("wait 1");
		Assert.Equal("run", Get<Animation>("LION").playing);
		Assert.Equal(1, Get<Way_Points>("LION").currentNodeIndex);
		Assert.True(Shown("FollowCamera1"));
		Do("wait 6");
		Assert.False(Shown("FollowCamera1"));
		Assert.True(Shown("FollowCamera2"));
	}

	[Fact]
	public void PassengerWalksToTheCarAndAwayWhenDropped()
	{
		Level(1);
		Passenger passenger = Get<Passenger>("Passenger");
		GameObject walked = null;
		// The walk-complete event passes the passenger's own object. It has not fired after 2
		// seconds but has after 3, leaving the passenger near z = -2.5. Dropping then moves it 2
		// units further along z within a second.
		passenger.OnWalkCompleteEvent += g => walked = g;
		Do("send Passenger Walk Bike0", "wait 2");
		Assert.Null(walked);
		Do("wait 1");
		Assert.Same(passenger.gameObject, walked);
		float z = passenger.transform.position.z;
		Assert.InRange(z, -2.6f, -2.4f);
		Do("send Passenger Drop", "wait 1");
		Assert.Equal(z + 2, passenger.transform.position.z, 1);
	}

	[Fact]
	public void CutterTriggerShowsTheCutter()
	{
		Level(1);
		Assert.False(Shown("Cutter"));
		// Reaching x = 170 is expected to activate the cutter while Cutterbn stays hidden.
		Do("move Bike0 170 0 0");
		Assert.True(Shown("Cutter"));
		Assert.False(Shown("Cutterbn"));
	}

	[Fact]
	public void ObjectiveDialogShowsTheTitleAndPausesUntilCrossed()
	{
		Level(15);
		// ShowObjectiveDialog freezes play with timeScale 0 and hides the controls until the cross
		// button restores both.
		Do("send Bike0 ShowObjectiveDialog");
		Assert.StartsWith("Pick up the passenger and drop the passenger to its \ndestination,", Text("text_objective"));
		Assert.False(Shown("Controller"));
		Assert.Equal(0, Time.timeScale);
		Do("click CrossButton");
		Assert.True(Shown("Controller"));
		Assert.Equal(1, Time.timeScale);
		Objectives objectives = Get<Objectives>("Objectives");
		// The expected mission values and car come from the level 15 scene's Objectives component.
		// NextLevel hides the current objective object.
		Assert.Equal(new[] { 1, 2, 3, 1, 5, 1, 6 }, objectives.GetMissionValues());
		Assert.Same(Get<CarDriving>("Car"), objectives.GetCar());
		Assert.True(Shown("Objective15"));
		objectives.NextLevel();
		Assert.False(Shown("Objective15"));
	}

	[Fact]
	public void DropPointMovesThePoliceOnLevel15Only()
	{
		Level(15);
		// On level 15, drop point ShoppingMall_3 moves the police animation to sc3 and turns it to
		// 180 degrees. On level 14 the same call leaves it at (100, 0, -40).
		Do("send Bike0 SetPositionOnAnimationByDropPoint ShoppingMall_3");
		Transform police = GameObject.Find("PoliceAnimation").transform;
		Assert.Equal(GameObject.Find("sc3").transform.position, police.position);
		Assert.Equal(180, police.eulerAngles.y, 1);
		Level(14);
		Do("send Bike0 SetPositionOnAnimationByDropPoint ShoppingMall_2");
		Assert.Equal(new Vector3(100, 0, -40), GameObject.Find("PoliceAnimation").transform.position);
	}

	[Fact]
	public void TimerStartsPausesResumesAndShifts()
	{
		Level(1);
		Timer timer = Get<Timer>("Timer");
		// An unstarted timer reports -1. With a 2-second duration it reads 2 after 2.1 seconds.
		Assert.Equal(-1, timer.GetElapsedTime());
		timer.SetTimeDuration(2);
		timer.StartTimer();
		Do("wait 2.1");
		Assert.Equal(2, timer.GetElapsedTime());
		// Toggle returns true once and then false.
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		// Pausing holds the elapsed time at 2 across a 3-second wait. Resuming lets it reach 3 one
		// second later.
		timer.pause();
		Do("wait 3");
		Assert.Equal(2, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		timer.resume();
		Do("wait 1");
		Assert.Equal(3, timer.GetElapsedTime());
		// Increment(1.5) leaves GetElapsedSeconds near 1.6, and Decrement(1) then raises it by one
		// to 2.6.
		timer.Increment(1.5f);
		Assert.Equal(1.6f, timer.GetElapsedSeconds(), 1);
		timer.Decrement(1);
		Assert.Equal(2.6f, timer.GetElapsedSeconds(), 1);
		// Shifting far past either end stops the timer. Both Increment(10) and, after a restart,
		// Decrement(100) leave isStarted false.
		timer.Increment(10);
		Assert.False(timer.isStarted);
		timer.StartTimer();
		timer.Decrement(100);
		Assert.False(timer.isStarted);
	}

	[Fact]
	public void PointsSetTheirFlagsAndHide()
	{
		Level(1);
		// Each point sets its static flag and hides its marker when the bike reaches it. Level
		// 11's repair point also sets firevalue to 1, and level 6's refuel point sets
		// pentagonvalue to 1.
		Do("move Bike0 110 0 -30", "move Bike0 120 0 -30", "move Bike0 130 0 -30");
		Assert.True(Point.check && Point.hospital && Point.shopping);
		Assert.False(Shown("Pick") || Shown("Hospital") || Shown("ShoppingMall_1"));
		Level(11);
		Do("move Bike0 110 0 110");
		Assert.True(Point.repair);
		Assert.Equal(1, GameConstants.firevalue);
		Level(6);
		Do("move Bike0 120 0 60");
		Assert.True(Point.refuel);
		Assert.Equal(1, GameConstants.pentagonvalue);
	}
}

// The host's part: the game's scenes, which the source does not hold, built as code in build order.
// Each scene holds the objects its scripts Find by name and sets the public fields they read, as the
// Unity Inspector would.
using UnityEngine;

/// <summary>
/// The order of registration sets the build indices: Main Menu 0, Bike Selection 1, Game 2, Store
/// 3, Game Over 4. Program loads index 0. Both menu scenes are built by Menu. Store and Game Over
/// have empty builders, so loading either leaves a scene with no objects.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.AddScene("Main Menu", Menu);
		Host.AddScene("Bike Selection", Menu);
		Host.AddScene("Game", Game);
		Host.AddScene("Store", () => { });
		Host.AddScene("Game Over", () => { });
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. Activity
	/// is set last, so an object made inactive still ends up with its place and parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The sprite carries nothing but a name, which Host.Show prints in brackets.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	static GameObject Picture(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = Obj(name, parent, x, y, z, active);
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		return g;
	}

	/// <summary>
	/// Text objects always sit at z 0 relative to their parent, and their TextMesh stays empty
	/// until a caller sets it.
	/// </summary>
	static GameObject Text(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject g = Obj(name, parent, x, y, 0, active);
		g.AddComponent<TextMesh>();
		return g;
	}

	/// <summary>
	/// The collider is a cube with edges of length size. Passing trigger true makes it a trigger
	/// zone instead of a solid box.
	/// </summary>
	static BoxCollider Box(GameObject g, float size = 1, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The size 1 collider lets Commands.ScreenPoint aim at the button and lets a raycast hit it.
	/// The DialogButton gets the normal sprite and a second one named name + " pressed".
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject g = Picture(name, parent, x, y, z);
		Box(g);
		DialogButton button = g.AddComponent<DialogButton>();
		button.hasTexture = true;
		button.texture1 = g.GetComponent<SpriteRenderer>().sprite;
		button.texture2 = Art(name + " pressed");
		return g;
	}

	/// <summary>
	/// Cameras sit at z -10, looking toward objects near z 0. Depth decides which camera a click is
	/// tested against first, highest first.
	/// </summary>
	static GameObject Camera(string name, float x, float y, float depth, string tag = "Untagged")
	{
		GameObject g = Obj(name, null, x, y, -10);
		g.tag = tag;
		g.AddComponent<Camera>().depth = depth;
		return g;
	}

	/// <summary>
	/// Every menu screen is built into the one scene. Only MainMenu starts active. The mode, bike
	/// and level roots start inactive, and SceneSwitcher holds a reference to each of them.
	/// </summary>
	static void Menu()
	{
		// The HUD camera at depth 1 is tried for clicks before the level camera at depth 0. The
		// level camera sits at x -92, over the level strip built below.
		GameObject hud = Camera("HUDCamera", 0, 0, 1, "HUDCamera");
		GameObject levelCamera = Camera("LevelCamera", -92, 0, 0);
		GameObject sound = Obj("ButtonSoundObject");
		sound.AddComponent<AudioSource>();
		PurchaseHandler purchases = Obj("PurchaseHandler").AddComponent<PurchaseHandler>();
		SceneSwitcher switcher = Obj("SceneSwitcher").AddComponent<SceneSwitcher>();
		switcher.LoadingBackground = Obj("LoadingBackground", null, 0, 0, 0, false);

		GameObject main = Obj("MainMenu");
		switcher.MainMenuScene = main;
		main.AddComponent<AudioSource>();
		MainMenuScript menu = main.AddComponent<MainMenuScript>();
		menu.HudCamera = hud.camera;
		menu.sound = sound;
		menu.PH = purchases;
		menu.playButton = Button("PlayButton", main, 0, 1);
		menu.moreappsButton = Button("MoreAppsButton", main, -3, -2);
		menu.feedbackButton = Button("FeedbackButton", main, 3, -2);
		menu.removeAds = Button("RemoveAdsButton", main, -6, 4);
		menu.restore = Button("RestoreButton", main, 6, 4);
		// The exit dialog starts inactive, with its Yes and No buttons under it, and at z -1 in
		// front of the menu.
		menu.exitDialog = Obj("ExitDialog", main, 0, 0, -1, false);
		menu.exitDialogYesButton = Button("YesButton", menu.exitDialog, -2, -3.5f);
		menu.exitDialogNoButton = Button("NoButton", menu.exitDialog, 2, -3.5f);
		Picture("Logo", main, 0, 3).AddComponent<RenderOrder>().order = 5;
		AnimationCarsManager showcase = Obj("Showcase", main, 0, -4).AddComponent<AnimationCarsManager>();
		showcase.Cars = new GameObject[4];
		// All four showcase bikes start inactive.
		for (int i = 0; i < 4; i++) showcase.Cars[i] = Picture("ShowBike" + i, showcase.gameObject, 0, 0, 0, false);

		GameObject mode = Obj("ModeSelection", null, 0, 0, 0, false);
		switcher.ModeSelectionScene = mode;
		ModeSelection modes = mode.AddComponent<ModeSelection>();
		mode.AddComponent<free4mode>();
		modes.CareerModeButton = Button("CareerButton", mode, -3, 0);
		modes.FreeModeButton = Button("FreeButton", mode, 3, 0);
		modes.BackButton = Button("BackButton", mode, -7, -4);

		GameObject bikes = Obj("BikeSelection", null, 0, 0, 0, false);
		switcher.CarSelectionScene = bikes;
		CarSelectionScript cars = bikes.AddComponent<CarSelectionScript>();
		// One price per bike, in the same order as Cars. Only the fourth bike costs anything (50).
		cars.PriceArray = new int[] { 0, 0, 0, 50 };
		cars.Cars = new Transform[4];
		cars.CarSpecs = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Only Bike0 starts active. Each bike's specs text starts inactive. For i = 2 the text
			// is "Speed 160 Power 70".
			GameObject bike = Picture("Bike" + i, bikes, 0, 0.5f, 0, i == 0);
			bike.AddComponent<RotationScript>();
			cars.Cars[i] = bike.transform;
			GameObject specs = Text("Specs" + i, bikes, 5, 2, false);
			specs.GetComponent<TextMesh>().text = "Speed " + (120 + 20 * i) + " Power " + (50 + 10 * i);
			cars.CarSpecs[i] = specs.transform;
		}
		// Only Bike0 gets the chain animation, with its own Chain child and two named materials.
		ChainAnimation chain = cars.Cars[0].gameObject.AddComponent<ChainAnimation>();
		chain.bikeChain = Obj("Chain", cars.Cars[0].gameObject);
		chain.bikeChain.AddComponent<Renderer>();
		chain.chainMaterial1 = new Material { name = "chain1" };
		chain.chainMaterial2 = new Material { name = "chain2" };
		Button("NextButton", bikes, 7, 0);
		Button("PrevButton", bikes, -7, 0);
		Button("SelectButton", bikes, 7, -4);
		Button("BackButton", bikes, -7, -4);
		Button("CarBuyButton", bikes, 0, -2.5f);
		Button("UnlockAllButton", bikes, 7, 4);
		Text("text_price", bikes, 0, -1.5f);
		Text("text_totalcash", bikes, -6, 4);
		// This LockedDialog is created active, with its OK button 3.5 units below its centre.
		Button("LockedDialogOkButton", Obj("LockedDialog", bikes, 0, 0, -1), 0, -3.5f);
		Picture("LockSprite", bikes, 0, 0.5f, -0.5f);

		GameObject levelScreen = Obj("LevelSelection", null, 0, 0, 0, false);
		switcher.LevelSelectionScene = levelScreen;
		// The strip sits at x -100, and Level i sits 2.5 * (i - 1) along it. Level 1 is at world x
		// -100 and Level 15 at -65.
		GameObject strip = Obj("Levels", levelScreen, -100);
		// One wide, thin collider, 200 by 3, spans the whole strip. Its centre at local z -1 puts
		// it nearer the camera at z -10 than the level boxes at z 0.
		BoxCollider swipe = Box(strip);
		swipe.size = new Vector3(200, 3, 0.1f);
		swipe.center = new Vector3(0, 0, -1);
		for (int i = 1; i <= 15; i++)
		{
			GameObject level = Picture("Level" + i, strip, 2.5f * (i - 1));
			// The sprite named after the object is replaced by one named with a path and the level
			// number, for example "2D/Level Selection/Levels/7".
			level.GetComponent<SpriteRenderer>().sprite = Art("2D/Level Selection/Levels/" + i);
			level.tag = "Level";
			Box(level, 2);
			// Each level gets its own Lock child tagged LockSprite, just in front of it at z -0.2.
			Picture("Lock", level, 0, 0, -0.2f).tag = "LockSprite";
		}
		// LevelLength is a child of LevelBounds, placed at x -135.
		Obj("LevelLength", Obj("LevelBounds", levelScreen), -135);
		LevelSelection levels = strip.AddComponent<LevelSelection>();
		levels.cam = levelCamera.camera;
		levels.BackButton = Button("BackButton", levelScreen, -7, -4);
		levels.FlyButton = Button("FlyButton", levelScreen, 7, -4);
		Button("UnlockAllButton", levelScreen, 7, 4);
		Button("UnlockNowButtons", levelScreen, 4, 4);
		Text("LevelText", levelScreen, 0, 3.5f);
		levels.hover = Picture("Hover", levelScreen, 0, -2.5f);
		levels.icon = Picture("LevelIcon", levelScreen, -4, 3.5f);
		levels.LockedDialog = Obj("LockedDialog", levelScreen, 0, 0, -1);
		levels.LockedDialogOkButton = Button("LockedDialogOkButton", levels.LockedDialog, 0, -3);
		// The Prefabs root is inactive, so the LockedBg template, also tagged LockSprite, stays
		// out of the active scene and out of Host.Show.
		levels.Prefab_LockedBg = Picture("LockedBg", Obj("Prefabs", null, 0, 0, 0, false));
		levels.Prefab_LockedBg.tag = "LockSprite";
	}

	static void Game()
	{
		// Three cameras take clicks in depth order: the objective camera (2), then the HUD camera
		// (1), then any camera with the default depth. The objective camera sits at x 200, apart
		// from the rest.
		GameObject hudCamera = Camera("HUDCamera", 0, 0, 1, "HUDCamera");
		// HUD items hang under the HUD camera at z 10, in front of it, so they move with it.
		GameObject hud = Obj("HUD", hudCamera, 0, 0, 10);
		GameObject objectiveCamera = Camera("ObjectiveCamera", 200, 0, 2);
		// GamePlay starts inactive, and CarsManager holds it. The Passenger, lion, path, sound and
		// cutter objects below are its children and stay inactive until it is activated.
		GameObject gamePlay = Obj("GamePlay", null, 0, 0, 0, false);
		CarsManager manager = Obj("CarsManager").AddComponent<CarsManager>();
		manager.GamePlayObject = gamePlay;
		manager.CarPoints = Obj("CarPoints");
		// A single car point at x 100, the same x where the bikes are placed.
		Obj("CarPoint", manager.CarPoints, 100);
		Obj("Car", null, 90).AddComponent<CarDriving>().tag = "Car";

		Text("LevelNo", hud, -5, 4.5f);
		Text("text_gametime", hud, 0, 4.5f);
		Text("text_gamecash", hud, 5, 4.5f);
		Text("LevelTime", hud, 0, 4).AddComponent<LevelTime>();
		Button("PauseButton", hud, 7.5f, 3.5f);
		Button("SirenButton", hud, 7.5f, 2);
		Button("headLightsButton", hud, 7.5f, 0.5f);
		Button("CameraButton", hud, 7.5f, -1);
		GameObject removeAds = Button("RemoveAdsButton", hud, -7.5f, 3.5f);
		GameObject controller = Obj("Controller", hud);
		GameObject race = Picture("RaceButton", controller, 6, -4);
		GameObject brake = Picture("BrakeButton", controller, 4, -4);
		// The joystick starts inactive. It gets a collider and the HUD camera, and the objective
		// panel also gets a reference to it.
		GameObject joystick = Picture("Joystick", hud, -6, -3, 0, false);
		Box(joystick);
		joystick.AddComponent<JoyStick>().cameraObject = hudCamera;
		Picture("timeupObject", hud, 0, 1);
		Obj("AdPanel", Obj("Canvas"), 0, 0, 0, false);
		Obj("Black").AddComponent<Renderer>();
		Obj("Timer").AddComponent<Timer>();
		Obj("Siren");
		Obj("HeadLight");
		// Cutter starts inactive and is handed only to Bike0's cutterattachmnt further down.
		GameObject bikeCutter = Obj("Cutter", null, 0, 0, 0, false);
		Obj("Cutterbn");
		Picture("Indicator", hud, -7.5f, -1).AddComponent<indications>();

		objectives indicators = Obj("Indicators", hud, -7.5f, 0).AddComponent<objectives>();
		indicators.seed = Picture("seed", indicators.gameObject, 0, 0);
		indicators.hull = Picture("hull", indicators.gameObject, 0.5f, 0);
		indicators.harvest = Picture("harvest", indicators.gameObject, 1, 0);
		indicators.parking = Picture("parking", indicators.gameObject, 1.5f, 0);
		// parkingpath, land2indication and indication1 start inactive. The other indicators sit in
		// a row 0.5 apart.
		indicators.parkingpath = Picture("parkingpath", indicators.gameObject, 0, 0, 0, false);
		indicators.land2indication = Picture("land2indication", indicators.gameObject, 2, 0, 0, false);
		indicators.indication1 = Picture("indication1", indicators.gameObject, 2.5f, 0, 0, false);
		Picture("water-drop_03", indicators.gameObject, 3, 0);
		indicators.seedsprite = Art("seed");
		indicators.hullsprite = Art("hull");
		indicators.harvestsprite = Art("harvest");
		indicators.parkingsprite = Art("parking");
		indicators.watersprite = Art("water");

		GameObject mission = Obj("MissionStatDialog", hud, 0, 2);
		MissionStatDialog missionDialog = mission.AddComponent<MissionStatDialog>();
		// An empty clip object, enough for the dialog to have a non-null clip.
		missionDialog.objectiveSoundClip = new AudioClip();
		missionDialog.CurrentObjectiveText = Obj("CurrentObjectiveText", mission);
		GameObject current = Picture("CurrentObjectiveSprite", mission);
		Text("text_current", current);
		Text("text_caption", current);
		GameObject next = Picture("NextObjectiveSprite", mission, 0, -1);
		Text("text_next", next);
		Text("text_caption", next);
		Picture("ObjectiveTick", hud, 2, 2);

		// The pause, game over, rate-us and objective dialogs are all created active. Their
		// scripts receive the DialogButton components, not the button objects.
		GameObject pause = Obj("PauseDialog", hud, 0, 0, -1);
		PauseDialog pauseDialog = pause.AddComponent<PauseDialog>();
		pauseDialog.ResumeButton = Button("ResumeButton", pause, -3, -1.5f).GetComponent<DialogButton>();
		pauseDialog.HomeButton = Button("HomeButton", pause, 0, -1.5f).GetComponent<DialogButton>();
		pauseDialog.RestartButton = Button("RestartButton", pause, 3, -1.5f).GetComponent<DialogButton>();

		GameObject over = Obj("GameOverDialog", hud, 0, 0, -1);
		GameOverDialog gameOver = over.AddComponent<GameOverDialog>();
		gameOver.HomeButton = Button("MenuButton", over, -3, -3).GetComponent<DialogButton>();
		gameOver.RestartButton = Button("RestartButton", over, 0, -3).GetComponent<DialogButton>();
		gameOver.NextButton = Button("NextButton", over, 3, -3).GetComponent<DialogButton>();
		Picture("caption_failed", over, 0, 3);
		Picture("caption_levelcomplete", over, 0, 3);
		gameOver.time = Text("time", over, -2, 0).GetComponent<TextMesh>();
		gameOver.cash = Text("cash", over, 0, 0).GetComponent<TextMesh>();
		gameOver.total_cash = Text("total_cash", over, 2, 0).GetComponent<TextMesh>();

		GameObject rate = Obj("RateUsDialog", hud, 0, 0, -2);
		RateUsDialog rateUs = rate.AddComponent<RateUsDialog>();
		rateUs.RateUsButton = Button("RateButton", rate, -2, 3).GetComponent<DialogButton>();
		rateUs.RateLaterButton = Button("RateLaterButton", rate, 2, 3).GetComponent<DialogButton>();

		GameObject objective = Obj("ObjectiveDialog", hud, 0, -4.5f);
		ObjectiveDialog objectiveDialog = objective.AddComponent<ObjectiveDialog>();
		// The cross button is given both as an object and as its DialogButton.
		objectiveDialog.cross = Button("CrossButton", objective, 6, 0);
		objectiveDialog.CrossButton = objectiveDialog.cross.GetComponent<DialogButton>();
		objectiveDialog.hudcamera = hudCamera;
		Text("text_objective", objective);

		// The objective panel hangs in front of the objective camera, with a 6 by 2 collider so it
		// can be clicked through that camera. It holds both the objective camera and the HUD
		// camera.
		GameObject panel = Obj("ObjectivePanel", objectiveCamera, 0, 0, 10);
		Box(panel).size = new Vector3(6, 2, 1);
		objectivedisable panelScript = panel.AddComponent<objectivedisable>();
		panelScript.levelTxt = Text("ObjectiveText", panel);
		panelScript.hudcamera = objectiveCamera;
		panelScript.hcamera = hudCamera;
		panelScript.joystick = joystick;
		GameObject help = Picture("HelpButton", hud, -7.5f, 2);
		Box(help);
		helpfunctions helpScript = help.AddComponent<helpfunctions>();
		helpScript.hud = hudCamera;
		helpScript.objective = objectiveCamera;

		GameObject objectiveLevels = Obj("Objectives");
		objectiveLevels.AddComponent<Objectives>();
		// Objective1 to Objective15 start inactive under Objectives.
		for (int i = 1; i <= 15; i++) Obj("Objective" + i, objectiveLevels, 0, 0, 0, false);

		GameObject police = Obj("PoliceAnimation", null, 100, 0, -40);
		GameObject[] sc = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// sc1 to sc4 stand at x 140, 150, 160 and 170, z -40, turned 0, 90, 180 and 270
			// degrees about the vertical axis.
			sc[i] = Obj("sc" + (i + 1), null, 140 + 10 * i, 0, -40);
			sc[i].transform.eulerAngles = new Vector3(0, 90 * i, 0);
		}
		// These three get trigger boxes through Point, at z -30 and 10 apart along x.
		Point("Pick", null, 110, -30);
		Point("Hospital", null, 120, -30);
		Point("ShoppingMall_1", null, 130, -30);
		// ShoppingMall_2 to ShoppingMall_4 are bare objects at x 150, 160 and 170, with no
		// collider. For i = 2, 130 + 10 * 2 gives 150.
		for (int i = 2; i <= 4; i++) Obj("ShoppingMall_" + i, null, 130 + 10 * i, 0, -30);

		GameObject[] bikes = new GameObject[4];
		Material chain1 = new Material { name = "chain1" }, chain2 = new Material { name = "chain2" };
		for (int i = 0; i < 4; i++)
		{
			// All four bikes start inactive at x 100 and are tagged "bike". Only bikes carry a
			// Rigidbody in this scene, and Engine.Triggers reports a trigger overlap only when one
			// of the two colliders has a rigidbody.
			GameObject bike = bikes[i] = Obj("Bike" + i, null, 100, 0, 0, false);
			bike.tag = "bike";
			Box(bike);
			bike.AddComponent<Rigidbody>();
			bike.AddComponent<AudioSource>();
			bike.AddComponent<BikeControl>().bikeSetting.shiftPower = 100;
			bike.AddComponent<BikeGUI>();
			// Each bike has a solid 2 by 6 by 3 child collider tagged CarCollider.
			GameObject carCollider = Obj("CarCollider", bike);
			carCollider.tag = "CarCollider";
			Box(carCollider).size = new Vector3(2, 6, 3);
			Game game = bike.AddComponent<Game>();
			game.RaceButton = race;
			game.BrakeButton = brake;
			game.joy = joystick;
			game.removeAds = removeAds;
			game.policeAnimation = police;
			game.sc1 = sc[0].transform;
			game.sc2 = sc[1].transform;
			game.sc3 = sc[2].transform;
			game.sc4 = sc[3].transform;
			// Every bike's chain renderer starts on chain1, and all four bikes share the same two
			// materials.
			game.bikeChain = Obj("Chain", bike);
			game.bikeChain.AddComponent<Renderer>().material = chain1;
			game.chainMaterial1 = chain1;
			game.chainMaterial2 = chain2;
		}
		bikes[0].AddComponent<cutterattachmnt>().Cutter = bikeCutter;
		manager.Cars = bikes;

		GameObject mainCamera = Obj("MainCamera", null, 100, 5, -5);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<MotionBlur>();
		BikeCamera follow = mainCamera.AddComponent<BikeCamera>();
		follow.cars = bikes;
		// 1 << 8 is 256, the mask bit for layer 8, which is the layer the Obstacle below is put
		// on.
		follow.lineOfSightMask = 1 << 8;
		follow.cameraSwitchView = new Transform[] { Obj("CameraView1", null, 90, 10, -10).transform, Obj("CameraView2", null, 110, 10, -10).transform };
		GameObject obstacle = Obj("Obstacle", null, 100, -50, 0);
		obstacle.layer = 8;
		Box(obstacle, 2);

		// Level N's markers, in the numbers levels.cs counts: row z = 10 * N, from x = 110 on.
		levels levelScript = Obj("levels").AddComponent<levels>();
		// The same four bike objects are handed to CarsManager, BikeCamera and levels.
		levelScript.bike = bikes;
		levelScript.level = new GameObject[15];
		// One letter per marker: D is a Destination, C a Checkpoint, F a Refuel point, and any
		// other letter (here R) a RepairShop. Level 13, "FCCC", gets a Refuel at x 110 and
		// Checkpoints at 120, 130 and 140, all at z 130.
		string[] markers = { "D", "CD", "CC", "CD", "CC", "CF", "CCD", "CCF", "CCD", "CFD", "RCC", "CCD", "FCCC", "RCCC", "FCCCD" };
		for (int i = 0; i < 15; i++)
		{
			// Level1 to Level15 start inactive under the levels object. Each carries a Level
			// component.
			GameObject level = levelScript.level[i] = Obj("Level" + (i + 1), levelScript.gameObject, 0, 0, 0, false);
			level.AddComponent<Level>();
			for (int j = 0; j < markers[i].Length; j++)
			{
				string name = markers[i][j] == 'D' ? "Destination" : markers[i][j] == 'C' ? "Checkpoint" : markers[i][j] == 'F' ? "Refuel" : "RepairShop";
				Point(name, level, 110 + 10 * j, 10 * (i + 1));
			}
		}

		GameObject passenger = Obj("Passenger", gamePlay, 100, 0, -15);
		passenger.AddComponent<Animation>();
		passenger.AddComponent<Passenger>();

		// The path at x 300 has nodes at local (0,0,10), (0,0,20) and (10,0,20).
		GameObject path = Obj("PathWay", gamePlay, 300);
		path.AddComponent<PathWay>();
		Obj("Node1", path, 0, 0, 10);
		Obj("Node2", path, 0, 0, 20);
		Obj("Node3", path, 10, 0, 20);
		GameObject lion = Obj("LION", gamePlay, 310);
		lion.AddComponent<Animation>();
		Way_Points run = lion.AddComponent<Way_Points>();
		run.path = path.GetComponent<PathWay>();
		// GetChild(1) is Node2, the second node added, so the lion starts by heading there.
		run.objectToMoveTowards = path.transform.GetChild(1);
		run.isCustomStart = true;
		run.player = lion.transform;
		run.speed = 10;
		run.turnSpeed = 5;
		// FollowCamera1 starts active and FollowCamera2 inactive.
		run.cameraFollow1 = Obj("FollowCamera1", gamePlay);
		run.cameraFollow2 = Obj("FollowCamera2", gamePlay, 0, 0, 0, false);

		// The sound zone is a size 4 trigger at x 150. The sound controller stands at the same x
		// with its volume at 0, so a fade-in starts from silence.
		GameObject zone = Obj("SoundZone", gamePlay, 150);
		Box(zone, 4, true);
		zone.AddComponent<SoundToggler>();
		GameObject soundController = Obj("SoundController", gamePlay, 150);
		soundController.AddComponent<AudioSource>().volume = 0;
		soundController.AddComponent<SoundControllerCSharp>();
		// A size 2 trigger at x 170, tagged "cutter".
		GameObject cutter = Obj("CutterTrigger", gamePlay, 170);
		cutter.tag = "cutter";
		Box(cutter, 2, true);
	}

	/// <summary>
	/// Every point is a size 2 trigger at y 0 and carries both a Point and a PickPoint component.
	/// </summary>
	static void Point(string name, GameObject parent, float x, float z)
	{
		GameObject point = Obj(name, parent, x, 0, z);
		Box(point, 2, true);
		point.AddComponent<Point>();
		point.AddComponent<PickPoint>();
	}
}

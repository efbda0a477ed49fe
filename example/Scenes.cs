/*
 * Builds the objects of each scene and wires the game scripts' fields to them. Host.Register maps
 * each scene name to one of these builders. The engine calls the builder when that scene loads,
 * holding back activation messages until the whole scene exists and then waking the active roots.
 * Small helpers create objects, give them a place and tag, and add sphere colliders, labels and
 * blank assets. GamePlay creates its sound objects, bullet prefabs, dialogs, hero, level points,
 * vehicles, enemies and areas first, then wires FPS, PlayerFiring and the input scripts to them.
 * Names matter, because Child and the host's screen line look objects up by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built from the project's scripts and wired as the inspector would wire them. Art and sound
/// are blank placeholders; objects that scripts look up by name or tag carry those names and tags.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The parent is set before SetActive so the active state is judged under it. During a scene
	/// build Engine.loading is true, so SetActive sends nothing. LoadNow later wakes the active
	/// roots and their active children. An object made inactive here gets Awake only when something
	/// activates it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, bool ui = false)
	{
		var go = new GameObject(name);
		// A RectTransform replaces the plain Transform, so GetComponent<RectTransform> finds it
		// only on objects made this way.
		if (ui) go.AddComponent<RectTransform>();
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject Ui(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent, active, true);
	}

	/// <summary>
	/// The tag is always overwritten, so an object placed without a tag argument becomes Untagged.
	/// Returning the object lets creation, placement and a collider chain.
	/// </summary>
	static GameObject At(this GameObject go, float x, float y, float z, string tag = "Untagged")
	{
		go.transform.localPosition = new Vector3(x, y, z);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// This returns the collider rather than the object, so it ends a chain.
	/// </summary>
	static Collider Sphere(this GameObject go, float radius, bool trigger = false)
	{
		var c = go.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		var label = Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// This makes a root object, outside the canvas, holding only an AudioSource.
	/// </summary>
	static AudioSource Sound(string name)
	{
		return Obj(name).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Names are numbered from 1, so Blank&lt;Sprite&gt;("LevelNormal", 3) gives LevelNormal1,
	/// LevelNormal2 and LevelNormal3. T needs a parameterless constructor, which GameObject lacks,
	/// so these never join Engine.objects.
	/// </summary>
	static T[] Blank<T>(string name, int count) where T : Object, new()
	{
		return Enumerable.Range(1, count).Select(i => new T { name = name + i }).ToArray();
	}

	public static void MainScreen()
	{
		// Dialog names end in Dialog, so the host's screen line lists them as open while active.
		// ExitDialog, RateUsDialog and GameOverDialog start hidden.
		var canvas = Ui("Canvas", null);
		var menu = Obj("MainMenu");
		menu.AddComponent<InAppStore>();
		menu.AddComponent<AudioSource>();
		var main = menu.AddComponent<mainMenu>();
		main.removeAds = Ui("RemoveAdsButton", canvas);
		main.exitdialog = Ui("ExitDialog", canvas, false);
		Obj("ButtonHelper").AddComponent<UIButtonHelper>();
		Ui("RateUsDialog", canvas, false);
		Ui("GameOverDialog", canvas, false);
		// The dropdown is an active child of the canvas with no Text, so the host lists it among
		// the screen's parts.
		Obj("Analytics").AddComponent<EventGenerator>().dd = Ui("EventsDropdown", canvas).AddComponent<Dropdown>();
	}

	/// <summary>ModeSelection and MainMenu: the template menu.</summary>
	public static void Menu()
	{
		// This one builder serves both ModeSelection and MainMenu. Only the exit dialog is wired,
		// and it starts hidden.
		var canvas = Ui("Canvas", null);
		Obj("UI_Manager").AddComponent<UI_Manager>().exitDialog = Ui("ExitDialog", canvas, false);
	}

	/// <summary>The level buttons, numbered from 1, each with an Image and its lock as child 0.</summary>
	static GameObject[] LevelButtons(GameObject grid, int count, string lockName)
	{
		// The host reports a button's sprite and lock only when lockName is Level_Locked. With
		// Lock, as in LevelSelection, the buttons are left out of its levels list.
		return Enumerable.Range(1, count).Select(i =>
		{
			var button = Ui(i.ToString(), grid);
			button.AddComponent<Image>();
			Ui(lockName, button);
			return button;
		}).ToArray();
	}

	public static void LevelSelection()
	{
		var canvas = Ui("Canvas", null);
		var grid = Ui("LevelGrid", canvas);
		var levels = Obj("LevelManager").AddComponent<UI_LevelManager_Templete1>();
		// This scene has fifteen buttons, matching the fifteen sprites of each kind below. The
		// Highlight added to each button becomes its child 1.
		levels.levelNumbers = LevelButtons(grid, 15, "Lock");
		foreach (var button in levels.levelNumbers)
			Ui("Highlight", button, false);
		levels.NormalImages = Blank<Sprite>("LevelNormal", 15);
		levels.PressedImages = Blank<Sprite>("LevelPressed", 15);
		levels.LargeImages = Blank<Sprite>("LevelLarge", 15);
		levels.DisplayLargeImage = Ui("LargeImage", canvas);
		levels.DisplayLargeImage.AddComponent<Image>();
		levels.levelTextToDispaly = Label("BriefingText", canvas);
		// Both panels start hidden. Their names end in Panel, so the host lists them as open once
		// shown.
		levels.lockedPanel = Ui("LockedPanel", canvas, false);
		levels.loadingImage = Ui("LoadingPanel", canvas, false);
	}

	/// <summary>The level stepper: one level image with its lock overlay, stepped through ten levels.</summary>
	public static void LevelStepper()
	{
		// The image starts on LevelNormal1. Its Level_Locked child has its own Image, so the host
		// reports locked while that child is active and its Image enabled.
		var canvas = Ui("Canvas", null);
		var stepper = Obj("LevelManager").AddComponent<UI_LevelManager_Templete2>();
		stepper.NormalImages = Blank<Sprite>("LevelNormal", 10);
		stepper.Level_Image_Display = Ui("LevelImage", canvas);
		stepper.Level_Image_Display.AddComponent<Image>().sprite = stepper.NormalImages[0];
		Ui("Level_Locked", stepper.Level_Image_Display).AddComponent<Image>();
		stepper.lockedDialog = Ui("LockedDialog", canvas, false);
	}

	/// <summary>The level grid: ten level buttons, each with its lock, the level image with its lock and the objective text.</summary>
	public static void LevelObjectives()
	{
		var canvas = Ui("Canvas", null);
		var grid = Ui("LevelGrid", canvas);
		var levels = Obj("LevelManager").AddComponent<UI_LevelManager_Templete3>();
		levels.levelNumbers = LevelButtons(grid, 10, "Level_Locked");
		levels.Level_Image_Display = Ui("LevelImage", canvas);
		// Here LevelImage has no Image and its lock starts hidden, so the host reports that entry
		// with neither sprite nor lock.
		Ui("Level_Locked", levels.Level_Image_Display, false);
		levels.Level_Obj_Text = Label("ObjectiveText", canvas).gameObject;
		levels.lockedDialog = Ui("LockedDialog", canvas, false);
	}

	/// <summary>
	/// The bullet sits at the origin with a trigger sphere and a 0.1 mass Rigidbody.
	/// </summary>
	static GameObject Bullet(string name, string tag, float radius)
	{
		var bullet = Obj(name).At(0, 0, 0, tag);
		bullet.Sphere(radius, true);
		bullet.AddComponent<Rigidbody>().mass = 0.1f;
		// As a prefab the bullet leaves Engine.objects and is never active, so only clones from
		// Instantiate take part. Components added after this call, as GamePlay adds them, are
		// still copied into the clones.
		GameObject.MakePrefab(bullet);
		return bullet;
	}

	static PathManager[] Paths(string name, Vector3 from, Vector3 to)
	{
		// Each of the six paths has its own root, such as HeliPath1, holding a From and a To
		// child. The root is at the origin, so local places are world places. The end moves 0.2
		// along x per path: for the jeep, path 1 ends at x 0 and path 6 at x 1.
		var paths = new PathManager[6];
		for (int k = 0; k < 6; k++)
		{
			var path = Obj(name + "Path" + (k + 1));
			paths[k] = path.AddComponent<PathManager>();
			paths[k].waypoints = new[] { Obj("From", path).At(from.x, from.y, from.z).transform, Obj("To", path).At(to.x + 0.2f * k, to.y, to.z).transform };
		}
		return paths;
	}

	/// <summary>A vehicle with its camera, shooting camera, gun, flash and the firing point that starts its ride; the helicopter's body is a trigger, the area where the hero crouches.</summary>
	static GameObject Vehicle(string name, string tag, float x, float radius, int type, float pointZ, GameObject[] flash, int flashSlot)
	{
		var vehicle = Obj(name).At(x, 0, 6, tag);
		vehicle.Sphere(radius, type == 1);
		vehicle.AddComponent<Health>();
		vehicle.AddComponent<hoMove>();
		// Child names are the vehicle name plus a suffix, such as HeliMainCamera, HeliShootCamera
		// and HeliSpooner. GamePlay finds them again with Child by these exact names, so renaming
		// one makes First throw during the build.
		var main = Obj(name + "MainCamera", vehicle);
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>();
		var shoot = Obj(name + "ShootCamera", vehicle).At(0, 2, 0);
		// The shooting camera starts disabled, two units up, with its spooner one unit ahead. The
		// hidden muzzle flash fills the shared array at flashSlot.
		shoot.AddComponent<Camera>().enabled = false;
		shoot.AddComponent<raycast>();
		Obj(name + "Spooner", shoot).At(0, 0, 1);
		flash[flashSlot] = Obj("MuzzleFlash" + flashSlot, shoot, false);
		// The firing point is a trigger of radius 1 at pointZ: 4 for the helicopter and -4 for the
		// jeep and bike. It carries the vehicle's type, which also decides whether the body is a
		// trigger.
		var point = Obj(name + "FiringPoint", vehicle).At(0, 0, pointZ);
		point.Sphere(1, true);
		point.AddComponent<FiringPoint>().type = type;
		return vehicle;
	}

	static GameObject Child(GameObject go, string name)
	{
		// Only direct children are searched, in order, and First throws when no child matches.
		return Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject).First(g => g.name == name);
	}

	public static void GamePlay()
	{
		foreach (var name in new[] { "EnemyDeathObject", "EnemyFiringObject", "JeepBlastObject", "BlastSound" })
			Sound(name);
		var heroBullet = Bullet("HeroBullet", "bullet", 0.1f);
		heroBullet.AddComponent<EnemyBulletCollision>();
		var enemyBullet = Bullet("EnemyBullet", "EnemyBullet", 0.2f);
		enemyBullet.AddComponent<heroBullerCollision>();

		var canvas = Ui("Canvas", null);
		// BeginDialog is the only dialog active at start, so the first screen line shows it open.
		var begin = Ui("BeginDialog", canvas);
		var pause = Ui("PauseDialog", canvas, false);
		var failed = Ui("FailedDialog", canvas, false);
		// There are five flash slots. Slots 0 and 1 sit under the hero camera, and Vehicle fills
		// slots 2 to 4 for the helicopter, jeep and bike. PlayerFiring gets this same array.
		var flash = new GameObject[5];

		var hero = Obj("Hero").At(0, 0, 0, "Hero");
		hero.Sphere(0.5f);
		hero.AddComponent<CharacterController>();
		hero.AddComponent<Animation>();
		var heroCamera = Obj("HeroCamera", hero).At(0, 1.6f, 0);
		heroCamera.AddComponent<Camera>();
		heroCamera.AddComponent<AudioSource>();
		heroCamera.AddComponent<raycast>();
		var guns = new[] { Obj("Gun0", heroCamera), Obj("Gun1", heroCamera, false) };
		var heroSpooner = Obj("HeroSpooner", heroCamera).At(0, 0, 0.5f);
		flash[0] = Obj("MuzzleFlash0", heroCamera, false);
		flash[1] = Obj("MuzzleFlash1", heroCamera, false);
		var healthBar = Ui("HealthBar", canvas);
		hero.AddComponent<Health>().HealthBar = healthBar;

		// The joystick's parent is the hero, not the canvas, so the host does not list it among
		// the screen's parts.
		var joystick = Ui("JoyStick", hero);
		var stick = joystick.AddComponent<JoyStick>();
		stick.Player = hero;
		stick.HeroCamera = heroCamera;
		stick.walk = new AudioClip { name = "walk" };
		stick.running = new AudioClip { name = "running" };

		var levels = hero.AddComponent<levelSelection>();
		levels.LevelStartPoint = new GameObject[15];
		// Start points come in five bands of three. Level i+1 takes x from bandX[i / 3] and z =
		// -0.5 × (i % 3). For i = 4 (level 5) that gives x -4 and z -0.5; for i = 14 (level 15), x
		// 0 and z -1. Each level root is hidden and at the origin.
		float[] bandX = { 0, -4, 0, 4, 0 };
		for (int i = 0; i < 15; i++)
		{
			var content = Obj("Level" + (i + 1), null, false);
			levels.LevelStartPoint[i] = Obj("LevelStart" + (i + 1), content).At(bandX[i / 3], 0, -0.5f * (i % 3));
		}
		// For k = 1 to 6, x = 2k − 7, so the points sit at x -5, -3, -1, 1, 3 and 5, all at z 45.
		levels.LevelPoint = Enumerable.Range(1, 6).Select(k => Obj("LevelPoint" + k).At(2 * k - 7, 0, 45)).ToArray();
		levels.levelTextToDispaly = Label("BriefingText", begin);

		// The helicopter stands at x -4 with radius 3 and uses flash slot 2. Its paths climb from
		// (-4, 0, 6) to height 15 at z 40.
		var heli = Vehicle("Heli", "Helicoptor", -4, 3, 1, 4, flash, 2);
		var rotor = heli.AddComponent<Animation>();
		rotor.clip = new AnimationClip { name = "Rotor" };
		var helicoptor = heli.AddComponent<HeliCoptor>();
		helicoptor.Hero = hero;
		helicoptor.HeliMainCamera = Child(heli, "HeliMainCamera");
		helicoptor.ShootCamera = Child(heli, "HeliShootCamera");
		helicoptor.WayPoints = Paths("Heli", new Vector3(-4, 0, 6), new Vector3(-4, 15, 40));
		var rolling = Obj("RollingMachine", heli);
		rolling.AddComponent<Animation>().clip = new AnimationClip { name = "Rolling" };

		// The jeep and bike are solid, with radius 1.5. Their paths end at x 0 to 1, z 40, within
		// the exit area's radius of 2.
		var jeep = Vehicle("Jeep", "Jeep", 0, 1.5f, 2, -4, flash, 3);
		var drive = jeep.AddComponent<Jeep>();
		drive.JeepCamera = Child(jeep, "JeepMainCamera");
		drive.ShootCamera = Child(jeep, "JeepShootCamera");
		drive.WayPoints = Paths("Jeep", new Vector3(0, 0, 6), new Vector3(0, 0, 40));

		var bike = Vehicle("Bike", "Bike", 4, 1.5f, 3, -4, flash, 4);
		var ride = bike.AddComponent<Bike>();
		ride.BikeCamera = Child(bike, "BikeMainCamera");
		ride.ShootCamera = Child(bike, "BikeShootCamera");
		ride.WayPoints = Paths("Bike", new Vector3(4, 0, 6), new Vector3(0, 0, 40));

		var controller = Obj("GameController");
		controller.AddComponent<AudioSource>();
		var fps = controller.AddComponent<FPS>();
		var exit = Obj("VehicleExitArea").At(0, 0, 40);
		exit.Sphere(2, true);
		exit.AddComponent<area>().HeroFPS = controller;

		var enemies = new EnemyFiring[10];
		var soldiers = new GameObject[9];
		for (int k = 0; k < 9; k++)
		{
			// Nine soldiers stand on an arc of radius 3 around (0, 0, 20), the drum's spot, at -80
			// to 80 degrees in steps of 20. k = 4 gives (0, 0, 23); k = 0 gives about (-2.95, 0,
			// 20.52).
			double angle = (-80 + 20 * k) * System.Math.PI / 180;
			soldiers[k] = Obj("Enemy" + (k + 1)).At(3 * (float)System.Math.Sin(angle), 0, 20 + 3 * (float)System.Math.Cos(angle), "EnemyCollider");
			soldiers[k].Sphere(0.4f);
			var model = Obj("Soldier", soldiers[k]);
			model.AddComponent<Animation>().AddClip(new AnimationClip { name = "Death" }, "Death");
			// The root, the head (y 1.7, radius 0.25) and the body (y 1, radius 0.4) each carry
			// the EnemyCollider tag and a sphere.
			Obj("Head", soldiers[k]).At(0, 1.7f, 0, "EnemyCollider").Sphere(0.25f);
			Obj("Body", soldiers[k]).At(0, 1, 0, "EnemyCollider").Sphere(0.4f);
			// Health gets the Soldier child, which holds the Death clip, not the root.
			soldiers[k].AddComponent<Health>().Enemy_Animation = model;
			enemies[k] = soldiers[k].AddComponent<EnemyFiring>();
			enemies[k].spooner = Obj("EnemySpooner", soldiers[k]).At(0, 1.5f, 0.5f);
			enemies[k].Speed = 100;
		}
		// The enemy jeep fills the tenth EnemyFiring slot, with IsJeep set on both its Health and
		// its EnemyFiring. Its ten Wreck children start hidden.
		var enemyJeep = Obj("EnemyJeep").At(6, 0, 24, "EnemyJeep");
		enemyJeep.Sphere(1.5f);
		for (int i = 0; i < 10; i++)
			Obj("Wreck" + i, enemyJeep, false);
		enemyJeep.AddComponent<Health>().isJeep = true;
		enemies[9] = enemyJeep.AddComponent<EnemyFiring>();
		enemies[9].IsJeep = true;
		enemies[9].spooner = Obj("EnemyJeepSpooner", enemyJeep).At(0, 1.5f, 0);
		Obj("EnemyJeepGun", enemyJeep).At(0, 1.5f, 0, "EnemyJeepGun");
		// This loop must come after both fills, since every slot is dereferenced.
		foreach (var enemy in enemies)
		{
			enemy.Target = hero;
			enemy.Helicoptor_Target = heli;
			enemy.JeepTarget = jeep;
			enemy.BikeTarget = bike;
			enemy.Bulleteprefab = enemyBullet;
		}

		var fight = Obj("FightArea").At(0, 0, 16);
		fight.Sphere(6, true);
		// The fight area, a trigger of radius 6 at z 16, and its exit at z 30 share one enemies
		// array.
		var inArea = fight.AddComponent<IsInArea>();
		inArea.fire = enemies;
		inArea.ThisArea = 1;
		var fightExit = Obj("FightAreaExit").At(0, 0, 30);
		fightExit.Sphere(1, true);
		fightExit.AddComponent<IsExitArea>().fire = enemies;
		var drum = Obj("Drum").At(0, 0.5f, 20);
		drum.Sphere(1.2f);
		Obj("DrumBlast", drum, false);
		Obj("DrumFire", drum, false);
		// The drum gets only the nine soldiers, not the enemy jeep.
		drum.AddComponent<Drum>().enemy = soldiers;
		Obj("ProtectorWall").At(-3, 1.6f, 12, "ProtectorWall").Sphere(1);

		fps.hero = hero;
		fps.camera = heroCamera;
		fps.Gun = guns;
		fps.JoyStic = joystick;
		// FPS gets the shooting cameras here, while PlayerFiring below gets the main cameras.
		fps.helicoptor = helicoptor.ShootCamera;
		fps.jeep = drive.ShootCamera;
		fps.bike = ride.ShootCamera;
		fps.VehicleHelicoptor = heli;
		fps.VehicleJeep = jeep;
		fps.VehicleBike = bike;
		fps.BeginDilouge = begin;
		fps.PauseDilouge = pause;
		fps.Resume = Ui("ResumeButton", pause);
		fps.CompleteDilouge = Ui("CompleteDialog", canvas, false);
		fps.FaildDilouge = failed;
		// Both messages are Texts inside the hidden failed dialog, so the host prints them only
		// while that dialog is active.
		fps.TimesUpSprite = Label("TimesUp", failed, "time's up").gameObject;
		fps.GameOverSprite = Label("GameOver", failed, "game over").gameObject;
		fps.RewardedVideoSeenDialouge = Ui("RewardedVideoDialog", canvas, false);
		fps.Scope = Ui("Scope", canvas, false);
		fps.CrossHairWhite = Ui("CrossHairWhite", canvas);
		fps.CrossHairRed = Ui("CrossHairRed", canvas);
		fps.Zoom = Ui("ZoomButton", canvas);
		fps.Zoom.AddComponent<ZoomButton>();
		fps.Fire = Ui("FireButton", canvas);
		fps.PauseButton = Ui("PauseButton", canvas);
		fps.GunChnageButton = Ui("GunChangeButton", canvas);
		fps.GunChnageButton.AddComponent<GunSelectionInGame>();
		fps.runButton = Ui("RunButton", canvas);
		fps.FirstPerosnEnableButton = Ui("FirstPersonButton", canvas);
		fps.HelicoptorFireButton = Ui("HelicopterFireButton", canvas);
		fps.JeepFireButton = Ui("JeepFireButton", canvas);
		fps.BikeFireButton = Ui("BikeFireButton", canvas);
		fps.CurrentBulletText = Label("BulletsText", canvas);
		fps.CurrentKillsText = Label("KillsText", canvas);

		var firing = controller.AddComponent<PlayerFiring>();
		firing.Target = hero;
		firing.Bulleteprefab = heroBullet;
		firing.spooner = heroSpooner;
		// The spooners are found under the shooting cameras, where Vehicle put them.
		firing.spoonerHelicoptor = Child(helicoptor.ShootCamera, "HeliSpooner");
		firing.spoonerJeep = Child(drive.ShootCamera, "JeepSpooner");
		firing.spnoorBike = Child(ride.ShootCamera, "BikeSpooner");
		firing.HelicoptorCamera = helicoptor.HeliMainCamera;
		firing.JeepCamera = drive.JeepCamera;
		firing.BikeCamera = ride.BikeCamera;
		firing.HeroCamera = heroCamera;
		firing.sniper = new AudioClip { name = "sniper" };
		firing.miniMachine = new AudioClip { name = "miniMachine" };
		firing.MuzzelFlash = flash;
		firing.rollingMachine = rolling;
		firing.Speed = 100;
		// GameController shares the controller object and uses the same hero bullet prefab and
		// spooner as PlayerFiring.
		var gun = controller.AddComponent<GameController>();
		gun.BulletePrefab = heroBullet;
		gun.spooner = heroSpooner;

		var hit = Ui("HitSprite", canvas, false);
		hit.AddComponent<TimedDisable>()._delay = 0.5f;
		controller.AddComponent<ShowHitAnimation>().hitSprite = hit;
		var timer = Obj("Timer").AddComponent<TimeCounter>();
		timer.timeText = Label("TimeText", canvas, "9:59");
		// FuelBar was made with Ui, so it has a RectTransform; an object made by Obj would give
		// null here.
		timer.fuelBar = Ui("FuelBar", canvas).GetComponent<RectTransform>();
		Label("LevelNumberText", canvas).gameObject.AddComponent<SetCurrentLevelText>();

		// TouchInput takes the Camera components, not the objects, of the hero camera and the
		// three shooting cameras.
		var touch = Ui("TouchArea", canvas).AddComponent<TouchInput>();
		touch.hero = hero;
		touch.cam = heroCamera.GetComponent<Camera>();
		touch.camHelicoptor = helicoptor.ShootCamera.GetComponent<Camera>();
		touch.camJeep = drive.ShootCamera.GetComponent<Camera>();
		touch.camBike = ride.ShootCamera.GetComponent<Camera>();
	}
}

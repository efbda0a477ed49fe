/*
 * Start resets the shared static game state, Load switches scenes, Do hands named commands to the
 * host, and Find, Get and Open look objects up by name. All tests share these statics, so they run
 * one at a time.
 */
using System;
using System.IO;
using System.Linq;
using CnControls;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh run of the game for each test: the scripts' statics as at launch, no saved values, scenes loaded through the host's own code.</summary>
static class Play
{
	public static StringWriter log;

	public static void Start(string scene = null, int levelNo = 0)
	{
		Host.Register();
		Engine.Reset();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		Billing.AnswerPaidInTest(false);
		CnInputManager.axes.Clear();
		mainMenu.firstTime = mainMenu.fromMainMenu = false;
		FPS.showUserREWARDEDVideo = true;
		FPS.running = FPS.IsEnemyFront = false;
		GunSelectionInGame.CurrentSelectedGun = 0;
		levelSelection.CurrentArea = 0;
		levelSelection.switchLocation = false;
		log = new StringWriter();
		// The log is set before any scene loads, so load-time messages are counted too.
		Console.SetOut(log);
		// LevelNo is written only after DeleteAll, so the wipe cannot erase it.
		if (levelNo > 0) PlayerPrefs.SetInt("LevelNo", levelNo);
		if (scene != null) Load(scene);
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		// One frame runs after each load, so the new scene gets its turn before the test reads it.
		Host.Frames(1);
	}

	public static void Do(params string[] commands)
	{
		foreach (var command in commands) Host.Command(command);
	}

	public static GameObject Find(string name)
	{
		// First throws when no object has the name, so a missing object fails the test.
		return Engine.objects.First(g => g.name == name);
	}

	public static T Get<T>(string name = null) where T : Component
	{
		return name == null ? (T)UnityEngine.Object.FindObjectOfType(typeof(T)) : Find(name).GetComponent<T>();
	}

	public static bool Open(string name)
	{
		// activeInHierarchy counts an object as closed when any of its parents is inactive.
		return Find(name).activeInHierarchy;
	}
}

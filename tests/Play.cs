/*
 * All test classes share this class's static state along with static preferences and
 * GameConstants, which is why parallel test runs are disabled.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the player's scenes from a clean slate and drives them with the player's own commands.
/// </summary>
public static class Play
{
	/// <summary>
	/// Scenes are registered once per test run.
	/// </summary>
	static bool registered;
	static StringWriter output;

	public static void Start(string scene, Action setup = null)
	{
		// Preferences and GameConstants fields are reset before setup runs, so values seeded by
		// setup win. levelNo is then derived from the saved level: 3 gives 2, and an unset level
		// gives 0 through Math.Max. A fresh console writer makes Output hold only this run.
		if (!registered) { Scenes.Register(); registered = true; }
		PlayerPrefs.DeleteAll();
		GameConstants.lastLevelIndex = 0;
		GameConstants.selectedCarIndex = 0;
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		if (setup != null) setup();
		GameConstants.levelNo = System.Math.Max(0, PlayerPrefs.GetInt("level") - 1);
		GameConstants.isAdsEnabled = true;
		GameConstants.Reset();
		Application.platform = RuntimePlatform.LinuxPlayer;
		PurchaseHandler.paid = false;
		output = new StringWriter();
		Console.SetOut(output);
		Do("load " + scene);
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Commands.Do(line);
	}

	public static string Output { get { return output.ToString(); } }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Get<TextMesh>(name).text; }
	public static string Sprite(string name) { return Get<SpriteRenderer>(name).sprite.name; }
	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}

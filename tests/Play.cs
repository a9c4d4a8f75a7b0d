using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state and the engine's scene are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the scene that example/ builds and plays it frame by frame, keeping what it prints.
static class Play
{
	public static StringWriter Out;

	// A launch on a new install (prefs in a folder of its own), or a relaunch keeping the prefs.
	public static void Launch(string os = null, string lang = "en_US.UTF-8", bool relaunch = false)
	{
		if (!relaunch)
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
		}
		Environment.SetEnvironmentVariable("OPERATING_SYSTEM", os);
		Environment.SetEnvironmentVariable("LANG", lang);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// A new process starts with these at their defaults.
		GameManager._uiType = 0;
		GameManager._angleNo = 0;
		GameManager._isSocialLogin = false;
		Out = new StringWriter();
		Console.SetOut(Out);
		Scene.Build();
		Engine.Load();
		Scene.Step();
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Scene.Step();
		}
	}

	public static void Until(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 3000, "timed out");
			Scene.Step();
		}
	}

	// Waits for the player to stand idle, touches, and holds the floor it jumps to at x until it
	// lands or falls.
	public static void Jump(float x)
	{
		int n = GameManager._jumpCount;
		Until(() => GameManager._isTap);
		Scene.Step("");
		Until(() =>
		{
			Transform floor = GameObject.Find("Floor_" + n).transform;
			floor.position = new Vector3(x, floor.position.y, floor.position.z);
			return (GameManager._jumpCount > n) || GameManager._isFall;
		});
	}

	public static UILabel Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>();
	}
}

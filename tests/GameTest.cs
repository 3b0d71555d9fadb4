using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is one, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game from an empty save through the example's own scenes and commands,
/// and reads what it prints.
/// </summary>
public abstract class GameTest {
	readonly StringWriter printed = new StringWriter ();

	protected GameTest () {
		Console.SetOut (printed);
		PlayerPrefs.DeleteAll ();
		Program.Start (false);
	}

	protected string Printed {
		get { return printed.ToString (); }
	}
	protected static void Run (params string[] lines) {
		foreach (string line in lines) {
			Program.Run (line);
		}
	}
	/// <summary>
	/// The active object of that name (under a parent of that name); null where none is shown.
	/// </summary>
	protected static GameObject Shown (string name, string parent = null) {
		return Engine.objects.Find (go => go.name == name && go.activeInHierarchy && (parent == null || go.transform.parent.name == parent));
	}
	protected static string TextOf (string name, string parent = null) {
		return Shown (name, parent).GetComponent<Text> ().text;
	}
	protected static T Find<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType (typeof (T)) as T;
	}

	/// <summary>
	/// From the menu, as a player: Play, Play, the area's button, then Start on the start dialog.
	/// </summary>
	protected static void Play (int area) {
		PrefsManager.setCurrentLevelStatus (area, PrefsManager.unLocked);
		Run ("MainUIController OnClickPlay", "MainUIController OnClickGunSelectionPlay", "LevelSelection" + area + " loadLevel", "wait 0.04", "UIController OnCLickLevelStart");
	}
	/// <summary>
	/// The FPS package's part: both waves cleared, that many enemies with headshots (two meet the
	/// quota, and the win shows 1.5 s later).
	/// </summary>
	protected static void ClearWaves (int headshots = 2) {
		Run ("set LevelsController levelsHeadshot " + headshots, "set LevelsController wavesEnemy 0", "LevelsController checkIsLevelComplete",
			"set LevelsController wavesEnemy 0", "LevelsController checkIsLevelComplete", "wait 1.5");
	}
}

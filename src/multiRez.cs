using UnityEngine;

/// <summary>
/// Keeps the screen awake and forces the main camera to a portrait aspect.
/// </summary>
public class multiRez : MonoBehaviour {

	void Awake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; // screen is always on
	}
	void Start () {
		// 0.5625 is 9/16, so the view always renders as 9:16 whatever the device ratio.
		Camera.main.aspect = 0.5625f;
	}
}

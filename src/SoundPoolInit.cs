/*
 * On start, gets the current Android activity from the Unity player class, creates the Java
 * sound-pool object and initialises it with that activity. The static field exposes the Java
 * object to other scripts.
 */
using UnityEngine;

public class SoundPoolInit : MonoBehaviour {

	private AndroidJavaObject testobj;
	private AndroidJavaObject playerActivityContext;
	public static AndroidJavaObject activity;

	// Use this for initialization
	void Start () {
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		playerActivityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		activity = new AndroidJavaObject ("com.garvavex.soundpool.SoundPoool");
		activity.Call ("initSound",playerActivityContext);
	}
}

/*
 * Captures the screen to a timestamped PNG in persistent storage. Outside the editor it then opens
 * an Android send intent carrying that image and a fixed text. Clicked starts the capture
 * coroutine unless one is already running.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.IO;
using System;

public class ShareChanged : MonoBehaviour {
	bool isProcessing = false;

	public void Clicked(){
		if (!isProcessing) {
			StartCoroutine (ShareScreenshot ());
		}
	}

	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;
		Debug.Log ("shareCall");
		// Waits until the frame has finished rendering so ReadPixels copies the complete image.
		yield return new WaitForEndOfFrame();

		Texture2D screenTexture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();

		byte[] dataToSave = screenTexture.EncodeToPNG();
		Destroy(screenTexture);
		// Named by local time to the second, so two captures within the same second write to the
		// same file.
		string destination = System.IO.Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") +".png");
		const string shareBody = "Download the most amazing game Bottle Flip. Below is the link. Thank you for supporting us \n https://share.example/app \n #BottleFlip #FlipIt #FliptheBottle";

		File.WriteAllBytes(destination, dataToSave);

		if (!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareBody);

			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			// This later setType replaces text/plain, so the intent is sent as image/png carrying
			// both the text and the file URI.
			intentObject.Call<AndroidJavaObject>("setType", "image/png");

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

			currentActivity.Call("startActivity", intentObject);

		}
		// Cleared only after the share step, so clicks during a capture are ignored.
		isProcessing = false;

	}

}

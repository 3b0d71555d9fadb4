using UnityEngine;

/// <summary>
/// The rate-us popup shown after a level is won.
/// </summary>
public class RateUS_Popup : MonoBehaviour {
	public GameObject popup;
	public static RateUS_Popup instance;

	void Awake () {
		instance = gameObject.GetComponent<RateUS_Popup> ();
	}
	public void CheckRateUS(){
		popup.SetActive (true);
	}
}

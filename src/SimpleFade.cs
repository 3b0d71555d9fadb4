/*
 * Each time the object is enabled, fades this UI element's alpha from alphaSizeFrom to alphaSizeTo
 * over time seconds with the chosen easing.
 */
using UnityEngine;

public class SimpleFade : MonoBehaviour {

	[HideInInspector]
	public RectTransform Panel;
	public float alphaSizeFrom;
	public float alphaSizeTo = 1;
	public float time = 2;
	public LeanTweenType easeType;
	// Use this for initialization
	void Awake () {
	}
	void OnEnable(){
		Panel = gameObject.GetComponent<RectTransform> ();
		LeanTween.alpha (Panel,alphaSizeTo,time).setFrom(alphaSizeFrom).setDelay(0).setEase(easeType);
	}
}

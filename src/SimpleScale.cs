/*
 * Scales this UI element to finalSize over time seconds on each enable. With isLoop it ping-pongs
 * between sizes endlessly, and otherwise it plays once.
 */
using UnityEngine;

public class SimpleScale : MonoBehaviour {

	[HideInInspector]
	public RectTransform Panel;
	public Vector3 finalSize;
	public float time;
	public LeanTweenType easeType;
	public bool isLoop;
	void OnEnable () {
		Panel = gameObject.GetComponent<RectTransform> ();
		if (isLoop) {
			LeanTween.scale (Panel, finalSize, time).setEase (easeType).setLoopPingPong();
		} else {
			LeanTween.scale (Panel, finalSize, time).setEase (easeType).setLoopOnce();
		}
	}
}

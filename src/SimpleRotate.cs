/*
 * On each enable, rotates this object by angle degrees around world up over time seconds,
 * ping-ponging back and forth endlessly.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour {

	[HideInInspector]
	public GameObject Panel;
	public float time = 2;
	public float angle = 360;
	public LeanTweenType easeType = LeanTweenType.easeOutElastic;
	void OnEnable () {
		Panel = gameObject;
		LeanTween.rotateAround(Panel, Vector3.up,angle, time).setEase(easeType).setLoopPingPong();
	}
}

/*
 * On each enable, moves this UI element to finalPosition with easing after a delay equal to the
 * tween duration. On disable it snaps back to its Awake position so the next enable replays the
 * move.
 */
using UnityEngine;

public class SimpleMove : LeanTween {

	[HideInInspector]
	public RectTransform Panel;
	public Vector3 finalPosition;
	public float time;
	public LeanTweenType easeType;
	Vector3 startPosition;
	// Use this for initialization
	void Awake () {
		Panel = gameObject.GetComponent<RectTransform> ();
		startPosition = this.transform.position;
	}

	void OnEnable(){
		LeanTween.move (Panel, finalPosition, time).setEase(easeType).setDelay(time);
	}
	void OnDisable(){
		this.transform.position = startPosition;
	}
}

using UnityEngine;

/// <summary>
/// All methods are empty, so attaching this component has no effect.
/// </summary>
public class ShowLeaderBoard : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void Clicked(){
	}
}

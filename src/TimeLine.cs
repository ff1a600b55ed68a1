using UnityEngine;

public class TimeLine : MonoBehaviour {
	
	public float setTimeLine = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so it overrides timeScale set elsewhere; 0 pauses.
		Time.timeScale = setTimeLine;
	}
}

using UnityEngine;

public class RotateWheels : MonoBehaviour {

	public Vector3 rotateWheel = new Vector3(1 ,0 ,0);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed degrees per frame, so spin speed follows the frame rate.
		transform.Rotate(rotateWheel);
	}
}

/*
 * Holds an open flag and stores its own transform as target on Start.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	public Transform target;
	public bool opened; 	// cy otwarta

	void Start()
	{
		target = transform;
	}
}

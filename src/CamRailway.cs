/*
 * Runs a camera tour once at start. For each waypoint in turn it either jumps there or tweens
 * position and rotation over 5 seconds, then waits 5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CamRailway : MonoBehaviour {

	public bool[] teleport;
	public List<Transform> waypoints;
	public float lenghtOfpause;

	void Start () {
		StartCoroutine(camTour());
	}

	void Update () {
	
	}

	IEnumerator camTour()
	{
		for(int i = 0; i < waypoints.Count; i ++)
		{
			// teleport is indexed with the same i, so it needs at least as many entries as
			// waypoints.
			if(teleport[i])
			{
				iTween.Stop(gameObject);
				gameObject.transform.position = waypoints[i].position;
				gameObject.transform.rotation = waypoints[i].rotation;
			}
			else
			{
				iTween.MoveTo(gameObject, waypoints[i].position, 5);
				iTween.RotateTo(gameObject, waypoints[i].rotation.eulerAngles, 5);
			}
			yield return new WaitForSeconds(5);
		}
	}
}

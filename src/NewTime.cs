/*
 * Stores Time.time at start and defines a coroutine that adds 0.1 times timeScale to it once, then
 * waits 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class NewTime : MonoBehaviour {

	const float timeUnit = 0.1f;

	private float time;
	float timeScale;


	void Start () {
		time = Time.time;
	}

	void Update () 
	{
	}

	IEnumerator timeCounter()
	{
		time += timeUnit * timeScale;

		yield return new WaitForSeconds(timeUnit);
	}
}

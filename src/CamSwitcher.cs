/*
 * Plays a timed close-up: it disables the main camera, places the first-person camera at a start
 * point, tweens it to an end point over the given length, and then restores the main camera.
 */
using UnityEngine;
using System.Collections;

public class CamSwitcher : MonoBehaviour {

	public Camera main;
	public Camera firstPerson;

	public Transform ZoomOutStartPosition;
	public Transform ZoomOutEndPosition;

	public void FirstPersonCamCloseUp(float length)
	{
		StartCoroutine(MoveToEnd(length));
	}

	IEnumerator MoveToEnd(float length)
	{
		main.enabled = false;
		firstPerson.transform.position = ZoomOutStartPosition.position;
		firstPerson.enabled = true;
		iTween.MoveTo(firstPerson.gameObject, ZoomOutEndPosition.position,length);
		yield return new WaitForSeconds(length);
		firstPerson.enabled = false;
		main.enabled = true;
	}
	
	/// <summary>
	/// Has an empty body.
	/// </summary>
	public void ChangeToFirst(float length)
	{
	}
}

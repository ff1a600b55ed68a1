/*
 * Moves a character along a chain of ladder points when the player presses action button 1 inside
 * the trigger, and also starts a 3-second close-up. A coroutine visits each point in order,
 * waiting and then tweening, and isWorking blocks new climbs until it ends.
 */
using UnityEngine;
using System.Collections;

public class DrabinkaScript : MonoBehaviour {

	public Transform[] drabinka;
	public float time;

	public bool isWorking;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void MoveAlongLadder(GameObject character)
	{
		StartCoroutine(moveUP(character));
	}

	IEnumerator moveUP(GameObject character)
	{
		isWorking = true;
		for(int i = 0; i < drabinka.Length; i ++)
		{
			float time = this.time;
			// The first and last steps use 0.2 seconds: with 4 points and time 1, the waits are
			// 0.2, 1, 1, 0.2.
			if(i == 0 || i == drabinka.Length - 1)
				time = 0.2f;

			Debug.Log("Drab " + time);
			yield return new WaitForSeconds(time);
			iTween.MoveTo(character,drabinka[i].transform.position,time);
		}
		isWorking = false;
	}

	public void OnTriggerStay(Collider col)
	{
		if(col.gameObject.CompareTag("Player") && !isWorking)
		{
			try
			{
				PlayerCharacterSystem localCharacter = col.gameObject.GetComponent<PlayerCharacterSystem>();

				if(localCharacter.ActionButtonPressedDown(1))
				{
					Debug.Log("Work");
					localCharacter.GetComponent<CamSwitcher>().FirstPersonCamCloseUp(3);
					MoveAlongLadder(col.gameObject);
				}
			}
			catch{}
		}
	}
}

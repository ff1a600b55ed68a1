/*
 * Operates a lock that opens a door. Update latches an E press while the player is inside the
 * trigger, as tracked by the enter and exit events, and OnTriggerStay consumes it on the next
 * physics step. If the player's keys contain requiredkeynumber, DoorOpen2 turns the door to 60
 * degrees on Y over 2 seconds and then sets rotate, so later presses do nothing; otherwise it logs
 * and clears havekey. OnGUI shows a prompt while the player is inside.
 */
using UnityEngine;
using System.Collections;

public class Zamek : MonoBehaviour {

	public int requiredkeynumber=1;
	
	Vector3 screenPosition;
	bool inField;		// if player is on trigger
	bool pressedE;		// E pressed on the trigger, kept for the next physics step
	
	private Vector3 baseposition;
	private Vector3 baserotation;
	public bool Lockwhenused;
	public bool Open;
	public bool rotate;
	public bool havekey;
	private bool locked;
	public Transform Door;
	Transform target;	
	void Start()
	{
		Open = false;
		target = transform.FindChild("Zamek");
		baserotation = gameObject.transform.localRotation.eulerAngles;
		baseposition = gameObject.transform.localPosition;

	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Player") 
		{
			inField = true;
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.tag == "Player") 
		{
			inField = false;
		}
	}
	
	void OnTriggerStay(Collider other) 
	{
		if(other.tag == "Player" && pressedE) 
		{
			pressedE = false;
			// The player object must carry PlayerKeysList for this lookup.
			PlayerKeysList player = other.gameObject.GetComponent<PlayerKeysList>();
			if(player.SearchInList(requiredkeynumber))
			{
				StartCoroutine(DoorOpen2());
			}
			else
			{
				Debug.Log("NoKey");
				havekey = false;
			}

		}
	}
	
	void Update () 
	{
		// OnTriggerStay runs only on physics steps, which a frame may lack.
		pressedE = inField && (pressedE || Input.GetKeyDown(KeyCode.E));
		if(rotate == true)
		{
		}
	}
	
	IEnumerator Podnoszenie2()
	{
		if(rotate == false)
		{
			Door Drzwi = (Door)Door.GetComponent("Door");
			if(Open == true)
			{
				iTween.RotateTo(Drzwi.transform.gameObject,new Vector3(0,60,0),10);
				iTween.MoveTo(Drzwi.transform.gameObject,Drzwi.transform.parent.position+new Vector3(0.9988189f,-4.057885f,-1.857125f),10);		
			}
						
			yield return new WaitForSeconds(10);
			rotate = true;
		}
	}
	
	IEnumerator DoorOpen2()
	{
		// rotate stays false during the 2-second wait, so a press in that window starts another
		// coroutine, but Open is already true, so it skips the tween.
		if(rotate == false)
		{
			Door Drzwi = (Door)Door.GetComponent("Door");
			if(Open == false)
			{
				Debug.Log("Inside2");
				iTween.RotateTo(Drzwi.transform.gameObject,new Vector3(0,60,0),2);
				Open = true;
			}
			yield return new WaitForSeconds(2);
			rotate = true;
		}
	}
	
	void DoorOpen()
	{
			Door Drzwi = (Door)Door.GetComponent("Door");
			if(Open == true)
			{
				iTween.RotateTo(Drzwi.transform.gameObject,new Vector3(0,60,0),10);
				iTween.MoveTo(Drzwi.transform.gameObject,Drzwi.transform.parent.position+new Vector3(0.9988189f,-4.057885f,-1.857125f),10);
				Open = false;
	
		}
		else if(Open == false)
		{
			Open = true;
		}
	} 

	void OnGUI()
	{
		screenPosition = Camera.main.WorldToScreenPoint(transform.position);
		screenPosition.y = Screen.height - screenPosition.y;
		if(inField && !locked)
		{
			// Key id 1 gets the power-needed prompt, and any other id gets the generic one.
			if(requiredkeynumber == 1)
			{
				GUI.TextArea(new Rect(screenPosition.x-10, screenPosition.y-40, 120, 25), "[E] - Zamek elektryczny, Potrzeba prądu.");
			}
			else
			{
				GUI.TextArea(new Rect(screenPosition.x-10, screenPosition.y-40, 120, 25), "[E] - Użyj Zamka");
			}
		}
	}
}

/*
 * Starts a generator when the player presses E inside its trigger: it spawns an enemy, plays a
 * lever animation, switches on a set of lights and turns a status light from red to green. Update
 * latches the E press while the player is inside the collider bounds, and OnTriggerStay consumes
 * it on the next physics step. The turnon flag lets this happen only once, and OnGUI shows a
 * prompt above the object while the player stands inside.
 */
using UnityEngine;

public class ButtonGenerator : MonoBehaviour {

	public bool turnon;
	public Light myLight;

	public Transform target;
	public GameObject enemyToSpawn;

	public Light[] listOfLights;

	public Transform player;										 // Reference to the player
	Vector3 screenPosition;	
	bool pressedE;	// E pressed on the trigger, kept for the next physics step
	void Start () {
		turnon = false;

		// Needs an object tagged Player in the scene, and overwrites any player assigned in the
		// inspector.
		player = GameObject.FindGameObjectWithTag("Player").transform;

		myLight.color = Color.red;
		myLight.intensity = 10;
	}

	void Update () {
		// OnTriggerStay runs only on physics steps, which a frame may lack.
		pressedE = collider.bounds.Contains(player.position) && (pressedE || Input.GetKeyDown(KeyCode.E));
	}
	
	void OnTriggerStay(Collider other) 
	{
		if(other.tag == "Player" && pressedE && !turnon) 
		{
			// Clearing the latch keeps one key press from acting twice.
			pressedE = false;
			enemyToSpawn.SetActive(true);

			turnon = true;
			target.animation.Play("Dzwignia_opening");
			for(int a = 0; a < listOfLights.Length; a++ )
			{
				listOfLights[a].gameObject.SetActive(true);

				listOfLights[a].intensity = 0.8f;
			}

			TheLightsOn();
			Debug.Log("WĹ‚Ä…czyĹ‚em Generator");
		}
	}

	void OnGUI() 							 // Draw the GUI elements
	{
		screenPosition = Camera.main.WorldToScreenPoint(transform.position);
		// Screen coordinates count y upward while GUI rectangles count it downward, so y is
		// flipped.
		screenPosition.y = Screen.height - screenPosition.y;
		if (collider.bounds.Contains(player.transform.position))
		{
			if(!turnon)
			{
				GUI.TextArea(new Rect(screenPosition.x-10, screenPosition.y-40, 120, 25), "[E] - Uruchom Generator");
			}
			else
			{
				GUI.TextArea(new Rect(screenPosition.x-10, screenPosition.y-40, 120, 25), "Generator jest wĹ‚aczony.");
			}

		}
	}

	void TheLightsOn()
	{
		myLight.color = Color.green;
		
		myLight.intensity = 20;
	}
}

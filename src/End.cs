using UnityEngine;
using System.Collections;

public class End : MonoBehaviour 
{
	public AudioClip end;
	
	Transform player;					// Zmienna zawieraj¹ca gracza
	Vector3 screenPosition;
	bool pressedE;						// E pressed on the trigger, kept for the next physics step
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;	// Pobranie pozycji gracza
	}

	void Update () 
	{
		// OnTriggerStay runs only on physics steps, which a frame may lack.
		pressedE = collider.bounds.Contains(player.position) && (pressedE || Input.GetKeyDown(KeyCode.E));
	}
	
	/// <summary>
	/// E inside the trigger plays the end clip, then switches to the win screen.
	/// </summary>
	void OnTriggerStay(Collider other) 
	{
		if(other.tag == "Player" && pressedE) 
		{
			pressedE = false;
			// Needs an AudioSource on this object.
			audio.clip = end;
			audio.Play();		// Odtworzenie dzwieku
			StartCoroutine(EndOfGame());	//Koniec gry
		}
	}
	
	IEnumerator EndOfGame()
	{
		// Waits the clip's full length so the sound finishes before the win screen.
		yield return new WaitForSeconds(end.length);
		GUIControler.gameState = GUIControler.GameState.WinScreen;
	}
	
	void OnGUI() // Rysowanie tekstu
	{
		screenPosition = Camera.main.WorldToScreenPoint(transform.position);	// Pobranie pozycji przedmiotu z uwzglêdnieniem perspektywy gracza
		screenPosition.y = Screen.height - screenPosition.y;
		if (collider.bounds.Contains(player.transform.position))		// Tekst
		{
			GUI.TextArea(new Rect(screenPosition.x-10, screenPosition.y-40, 120, 25), "[E] - Przeczytaj notatki");
		}
	}
}

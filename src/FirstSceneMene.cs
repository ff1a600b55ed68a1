/*
 * Runs the start menu. Start freezes time, stops the soundtrack and frees the cursor. After that,
 * each left click raycasts from cam and compares the hit collider with the three button colliders
 * to start the game, quit, or play a clip.
 */
using UnityEngine;

public class FirstSceneMene : MonoBehaviour {

    public Camera cam;
    public Collider NewGame;
    public Collider Slasku;
    public Collider Exit;

    public SoundtrackPlay sound;
    public AudioSource pslaskuSource;
    public AudioClip poslasku;
    public GameObject firstMenuParent;
	// Use this for initialization
	void Start () {
        GUIControler.gameState = GUIControler.GameState.Preparation;
        // A time scale of 0 halts physics and time-based movement behind the menu until NewGame
        // sets it back to 1.
        Time.timeScale = 0;
        sound.audio.Stop();

        Screen.lockCursor = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Only the first collider along the ray counts, so any collider in front of a button
            // blocks that button.
            if (Physics.Raycast(ray.origin, ray.direction, out hit))
            {
                if (hit.collider == NewGame)
                {
                    GUIControler.gameState = GUIControler.GameState.Game;
                    firstMenuParent.SetActive(false);
                    Time.timeScale = 1f;
                    sound.StartWithSound = true;
                    Screen.lockCursor = true;
                }

                else if (hit.collider == Exit)
                {
                    Debug.Log("Exit");
                    Application.Quit();

                }

                else if (hit.collider == Slasku)
                {
                    pslaskuSource.clip = poslasku;
                    pslaskuSource.Play();
                }
            }
        }

	}
}

/*
 * Drives the in-game pause, death and win menus from the shared GUIControler.gameState. Escape
 * toggles between Game and Pause, and Update shows the death or win panel once when another script
 * sets those states. Left clicks raycast from cam onto collider buttons. Pausing and resuming each
 * set the cursor lock, time scale and panel visibility together. Once the win screen appears, only
 * its two buttons respond.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour {

	// Use this for initialization
	public Camera cam;
	public Collider Reset;
	public Collider Menu;
	public Collider Exit;
	public Collider Return;

    public GameObject MenuParent;
    public GameObject DeathScreenParent;

    public GameObject WinScreen;
    public Collider WinExit;
    public Collider WinRestart;
	/// <summary>
	/// When this component loads with a scene, the state starts as Game at normal speed, so a
	/// reload from a paused or won state does not stay frozen.
	/// </summary>
	void Awake () {
        GUIControler.gameState = GUIControler.GameState.Game;
        Time.timeScale = 1;

        isDead = false; isWin = false;

	}

    /// <summary>
    /// These are one-shot flags: isDead stops the death panel being re-shown every frame, and isWin
    /// also switches Update to the win-only click handling.
    /// </summary>
    private bool isDead;
    private bool isWin;
	
    /// <summary>
    /// Only Game and Pause toggle; in DeathScreen, WinScreen or Preparation, Escape does nothing.
    /// </summary>
    public void MenuControler() {

        if (GUIControler.gameState == GUIControler.GameState.Game) {
            pauseGame();
        }
        else if (GUIControler.gameState == GUIControler.GameState.Pause) {
            UnPauseGame();
        }
    }

    public void pauseGame() {
        Screen.lockCursor = false;
        GUIControler.gameState = GUIControler.GameState.Pause;
        Time.timeScale = 0f;
        MenuParent.SetActive(true);
        // The death panel is shown together with the pause menu and hidden again on resume.
        DeathScreenParent.SetActive(true);
    }

    public void UnPauseGame() {
        Screen.lockCursor = true;
        GUIControler.gameState = GUIControler.GameState.Game;
        Time.timeScale = 1f;
        MenuParent.SetActive(false);
        DeathScreenParent.SetActive(false);
    }


	// Update is called once per frame
	void Update () {
        if (!isDead && GUIControler.gameState == GUIControler.GameState.DeathScreen) {
            DeathScreenParent.SetActive(true);
            isDead = true;

        }

        if (!isWin && GUIControler.gameState == GUIControler.GameState.WinScreen) {
            WinScreen.SetActive(true);
            isWin = true;
            // Winning freezes time, while the death state leaves timeScale unchanged here.
            Time.timeScale = 0;
        }

        if (!isWin) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                MenuControler();
            }


            // In Game a click relocks the cursor; in Pause the cursor stays free so the menu
            // buttons can be clicked.
            if (Input.GetMouseButtonDown(0)) {
                if (GUIControler.gameState == GUIControler.GameState.Game) {
                    Screen.lockCursor = true;
                }
                else if (GUIControler.gameState == GUIControler.GameState.Pause) {
                    Screen.lockCursor = false;
                }




                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray.origin, ray.direction, out hit)) {
                    if (hit.collider == Return) {
                        UnPauseGame();
                    }

                    else if (hit.collider == Exit) {
                        Debug.Log("Exit");
                        Application.Quit();

                    }
                    else if (hit.collider == Menu) {
                        // Time.timeScale is global and survives a level load, so it is reset to 1
                        // before loading.
                        Time.timeScale = 1f;
                        Debug.Log("Menu");
                        Application.LoadLevel("scene_1");

                    }

                    else if (hit.collider == Reset) {
                        Time.timeScale = 1f;
                        Debug.Log("REset");
                        Application.LoadLevel(Application.loadedLevel);

                    }
                }
            }
        }
        else
        {
            // Only WinExit and WinRestart are checked here, and Escape is ignored after winning.
            if (Input.GetMouseButtonDown(0)) {
                if (GUIControler.gameState == GUIControler.GameState.WinScreen) {
                    Screen.lockCursor = false;
                }




                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray.origin, ray.direction, out hit)) {
                    if (hit.collider == WinExit) {
                        Debug.Log("Exit");
                        Application.Quit();

                    }
                    else if (hit.collider == WinRestart) {
                        Time.timeScale = 1f;
                        Debug.Log("Menu");
                        Application.LoadLevel("scene_1");

                    }
                }
            }
        }
        
	}
}

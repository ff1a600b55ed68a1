using UnityEngine;

public class GUIControler : MonoBehaviour {
    public enum GameState {
        Preparation,
        Game, 
        Pause,
        DeathScreen,
        WinScreen
    }

    /// <summary>
    /// Static and shared by every script; written by menus and by player death and revival.
    /// </summary>
    public static GameState gameState = GameState.Pause;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

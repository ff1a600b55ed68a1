/*
 * Draws Next and Back buttons that step through build scenes, wrapping around and never landing on
 * index 0.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {

	void OnGUI () {
		GUI.Box(new Rect(10, Screen.height - 100, 100, 90), "Change Scene");

		if (GUI.Button(new Rect(20, Screen.height - 70, 80, 20), "Next")) {
			LoadNextScene();
		}

		if (GUI.Button(new Rect(20, Screen.height - 40, 80, 20), "Back")) {
			LoadPreScene();
		}
	}

	void LoadPreScene ()
	{
		int level = Application.loadedLevel - 1;
		
		// With 4 scenes, Back from 1 jumps to 3 and Next from 3 goes to 1.
		if (level < 1) {
			level = Application.levelCount - 1;
		}
		
		Application.LoadLevel(level);
	}

	void LoadNextScene ()
	{
		int level = Application.loadedLevel + 1;
		
		if (level >= Application.levelCount) {
			level = 1;
		}
		
		Application.LoadLevel(level);
	}
}

/*
 * Bridges a GUI element to a platform-chosen button object. Enabling creates it with the element's
 * screen rectangle, each frame forwards Update, and disabling calls Disable.
 */
using UnityEngine;

[RequireComponent(typeof(GUIElement))]
public class Button : MonoBehaviour {
	
	public string buttonName = "Fire1";
	public bool pairedWithInputManager;

	AbstractButton m_Button;
	
	void OnEnable () {
		m_Button = ButtonFactory.GetPlatformSpecificButtonImplementation();
		m_Button.Enable(buttonName, pairedWithInputManager, GetComponent<GUIElement>().GetScreenRect());
	}

	void OnDisable () {
		m_Button.Disable();
	}

	void Update () {
		m_Button.Update();
	}
}

// Stand-in for the sample assets' cross platform input, written from its callers: axes and buttons
// come from Input, and a button is also pressed while an on-screen button of that name holds it.
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput {

	public static float GetAxis(string name)
	{
		return Input.GetAxis(name);
	}

	public static bool GetButton(string name)
	{
		return Input.GetButton(name) || AbstractButton.enabledButtons.Exists(button => button.pressed && button.name == name);
	}
}

// An on-screen button: pressed while the left mouse button is held inside its rect.
public abstract class AbstractButton {

	internal static List<AbstractButton> enabledButtons = new List<AbstractButton>();
	internal string name;
	internal bool pressed;
	Rect rect;

	public void Enable(string name, bool pairedWithInputManager, Rect rect)
	{
		this.name = name;
		this.rect = rect;
		enabledButtons.Add(this);
	}

	public void Disable()
	{
		pressed = false;
		enabledButtons.Remove(this);
	}

	public void Update()
	{
		pressed = Input.GetMouseButton(0) && rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
	}
}

public static class ButtonFactory {

	class PointerButton : AbstractButton {
	}

	public static AbstractButton GetPlatformSpecificButtonImplementation()
	{
		return new PointerButton();
	}
}

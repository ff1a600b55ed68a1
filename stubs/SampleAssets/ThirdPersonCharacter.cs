// Stand-in for the sample assets' third person character, written from its callers: whether the
// character is dead, crouching (key C held) or jumping (Jump held). Moving it is MovementScript's.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour {

	public bool dead;

	public bool IsCrouching()
	{
		return !dead && Input.GetKey(KeyCode.C);
	}

	public bool IsJumping()
	{
		return !dead && Input.GetButton("Jump");
	}
}

// Stand-in for the sample assets' user control; the scripts only look it up.
public class ThirdPersonUserControl : MonoBehaviour {
}

using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Scene
{
	public Scene()
	{
		Engine.Reset();
	}

	// An object as a scene holds it, with one component.
	public static T Add<T>(string name, Vector3 position, string tag = "Untagged") where T : Component
	{
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		gameObject.transform.position = position;
		return gameObject.AddComponent<T>();
	}

	public static T Child<T>(string name, Component parent, Vector3 localPosition) where T : Component
	{
		T child = Add<T>(name, Vector3.zero);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	public static Camera MainCamera()
	{
		return Add<Camera>("Main Camera", Vector3.zero, "MainCamera");
	}

	// Tagged Player, with what the player's scripts look up.
	public static PlayerCharacterSystem Player(Vector3 position)
	{
		CharacterController body = Add<CharacterController>("Player", position, "Player");
		body.gameObject.AddComponent<ThirdPersonCharacter>();
		body.gameObject.AddComponent<Animator>();
		body.gameObject.AddComponent<Rigidbody>();
		return body.gameObject.AddComponent<PlayerCharacterSystem>();
	}

	public static AnimationClip Clip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Frame(0.02f);
		Input.SetKey(key, false);
	}

	// The mouse at the object's screen point, button 0 down for one frame.
	public static void Click(Component target)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.SetMouseButton(0, true);
		Engine.Frame(0.02f);
		Input.SetMouseButton(0, false);
	}
}

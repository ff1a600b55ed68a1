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

	public static GameObject Make(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		gameObject.transform.position = position;
		return gameObject;
	}

	public static T Add<T>(string name, Vector3 position, string tag = "Untagged") where T : Component
	{
		return Make(name, position, tag).AddComponent<T>();
	}

	public static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	public static T Child<T>(string name, GameObject parent, Vector3 localPosition) where T : Component
	{
		return Child(name, parent, localPosition).AddComponent<T>();
	}

	// An object with a trigger collider.
	public static GameObject Trigger(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject trigger = Make(name, position, tag);
		trigger.AddComponent<Collider>().isTrigger = true;
		return trigger;
	}

	public static Camera MainCamera()
	{
		return Add<Camera>("Main Camera", Vector3.zero, "MainCamera");
	}

	// Tagged Player, with what the player's scripts look up.
	public static PlayerCharacterSystem Player(Vector3 position)
	{
		GameObject body = Make("Player", position, "Player");
		body.AddComponent<CharacterController>();
		body.AddComponent<ThirdPersonCharacter>();
		body.AddComponent<Animator>();
		body.AddComponent<Rigidbody>();
		return body.AddComponent<PlayerCharacterSystem>();
	}

	// Tagged Enemy; its swings last 2 seconds, its other clips 1.
	public static MonsterCharacterSystem Monster(Vector3 position, Component player)
	{
		GameObject body = Make("Monster", position, "Enemy");
		body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<NavMeshAgent>();
		Animation anim = body.AddComponent<Animation>();
		foreach (string clip in new string[] { "Idle", "Walk", "Run", "Death" })
			anim.AddClip(Clip(clip, 1), clip);
		foreach (string clip in new string[] { "Attack", "Attack_Left", "Attack_Right" })
			anim.AddClip(Clip(clip, 2), clip);
		MonsterCharacterSystem monster = body.AddComponent<MonsterCharacterSystem>();
		monster.player = player.transform;
		monster.lifepoints = 10;
		return monster;
	}

	public static AnimationClip Clip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	// Down on a frame without a physics step, as at any frame rate over 50, up on the next, which has one.
	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Frame(0.01f);
		Input.SetKey(key, false);
		Engine.Frame(0.01f);
	}

	// The mouse at that screen point, button 0 down for one frame.
	public static void Click(Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		Input.SetMouseButton(0, true);
		Engine.Frame(0.02f);
		Input.SetMouseButton(0, false);
	}

	public static void Click(Component target)
	{
		Click(Camera.main.WorldToScreenPoint(target.transform.position));
	}

	// Moves the player there for a frame of physics.
	public static void Walk(Component player, Vector3 position)
	{
		player.transform.position = position;
		Engine.Frame(0.02f);
	}
}

/*
 * Checks camera rigs, axis movement, footstep and jump sounds, an on-screen button, a face
 * animation tester, scenery motion and the time scale. Each test builds its scene with the Scene
 * helpers, sets values on the static Input, then advances time with Engine.Frame or Engine.Run
 * before asserting. Most expected numbers are a rate times the elapsed time, within a stated
 * tolerance.
 */
using UnityEngine;
using Xunit;

public class MotionTests : Scene
{
	[Fact]
	public void CameraRigsFollowTourAndOffset()
	{
		Camera cam = MainCamera();
		PlayerCharacterSystem player = Player(new Vector3(3, 0, 3));
		// AttachCamera holds the camera at the target plus (0, 5, -5), looking down at it, so the
		// player at (3, 0, 3) puts it at (3, 5, -2) facing (0, -1, 1).
		cam.gameObject.AddComponent<AttachCamera>().target = player.transform;
		CamRailway railway = Add<CamRailway>("Railway", Vector3.zero);
		railway.waypoints.Add(Make("First", new Vector3(0, 0, 10)).transform);
		railway.waypoints.Add(Make("Second", new Vector3(10, 0, 10)).transform);
		// The first waypoint's teleport flag puts the rail on (0, 0, 10) after one 0.02 s frame.
		railway.teleport = new bool[] { true, false };
		toCamera offset = Add<toCamera>("Offset", new Vector3(1, 0, 0));
		offset.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Engine.Frame(0.02f);

		Assert.Equal(0, Vector3.Distance(new Vector3(3, 5, -2), cam.transform.position), 3);
		Assert.Equal(0, Vector3.Angle(new Vector3(0, -1, 1), cam.transform.forward), 1);
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 0, 10), railway.transform.position), 3);
		Assert.Equal(0, Vector3.Distance(new Vector3(4, 0, -3), offset.transform.position), 3);
		// The rail then moves toward the second waypoint: halfway in x after 7.5 s more, and on it
		// after 2.6 s beyond that.
		Engine.Run(7.5f);
		Assert.Equal(5, railway.transform.position.x, 1);
		Engine.Run(2.6f);
		Assert.Equal(10, railway.transform.position.x, 3);
	}

	[Fact]
	public void AxesWalkTheCharacter()
	{
		CharacterController body = Add<CharacterController>("Player", Vector3.zero);
		body.gameObject.AddComponent<MovementScript>();
		Input.SetAxis("Horizontal", 1);
		Input.SetAxis("Vertical", -0.5f);
		// Movement is the axis value times 10 units a second, so one second gives x 10 from
		// Horizontal 1 and z -5 from Vertical -0.5.
		Engine.Run(1);
		Assert.Equal(0, Vector3.Distance(new Vector3(10, 0, -5), body.transform.position), 1);
	}

	// Each step picks a footstep other than the last; a jump's sound holds the steps back.
	[Fact]
	public void FootstepsAndJumpsSound()
	{
		PlayerSoundsScript sounds = Add<AudioSource>("Player", Vector3.zero).gameObject.AddComponent<PlayerSoundsScript>();
		sounds.trdPChar = sounds.gameObject.AddComponent<ThirdPersonCharacter>();
		sounds.movementSpeed = 0.3f;
		sounds.footstepsAudio = new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip() };
		foreach (AudioClip clip in sounds.footstepsAudio)
			clip.length = 0.4f;
		sounds.jumpAudio = new AudioClip();
		sounds.jumpAudio.length = 1;
		Engine.Frame(0.02f);

		Input.SetAxis("Horizontal", 1);
		for (int i = 0; i < 5; i++)
		{
			// The played step must end up at index 0. Capturing index 0 first lets the test check
			// that the new clip differs from the one before.
			AudioClip last = sounds.footstepsAudio[0];
			Engine.Run(0.5f);
			Assert.NotSame(last, sounds.audio.clip);
			Assert.Same(sounds.audio.clip, sounds.footstepsAudio[0]);
		}
		// One frame of Jump starts the 1 s jump clip. It still plays at 0.9 s, and footsteps
		// return by 1.1 s.
		Input.SetAxis("Jump", 1);
		Engine.Frame(0.02f);
		Input.SetAxis("Jump", 0);
		Assert.Same(sounds.jumpAudio, sounds.audio.clip);
		Engine.Run(0.9f);
		Assert.Same(sounds.jumpAudio, sounds.audio.clip);
		Engine.Run(0.2f);
		Assert.Same(sounds.footstepsAudio[0], sounds.audio.clip);
	}

	[Fact]
	public void OnScreenButtonPressesWhileHeld()
	{
		GameObject pad = Make("Fire", new Vector3(0.5f, 0.5f, 0));
		// The element sits at the screen centre inside a 100-pixel square, so (10, 10) falls
		// outside it and (530, 400) inside.
		pad.AddComponent<GUIElement>().pixelInset = new Rect(-50, -50, 100, 100);
		Button button = pad.AddComponent<Button>();
		Input.mousePosition = new Vector3(10, 10, 0);
		Input.SetMouseButton(0, true);
		Engine.Frame(0.02f);
		Assert.False(CrossPlatformInput.GetButton("Fire1"));
		Input.mousePosition = new Vector3(530, 400, 0);
		Engine.Frame(0.02f);
		Assert.True(CrossPlatformInput.GetButton("Fire1"));
		// Disabling the component releases Fire1 at once, without another frame.
		button.enabled = false;
		Assert.False(CrossPlatformInput.GetButton("Fire1"));
	}

	[Fact]
	public void FaceTesterCrossFadesAndWeighsTheLayer()
	{
		FaceUpdate face = Add<Animator>("Face", Vector3.zero).gameObject.AddComponent<FaceUpdate>();
		face.animations = new AnimationClip[] { Clip("Smile", 1), Clip("Angry", 1) };
		face.delayWeight = 0.1f;
		Animator animator = face.GetComponent<Animator>();
		Engine.Frame(0.02f);

		// A press 30 pixels below the top edge of the screen selects the second clip, Angry, and
		// puts layer 1 at full weight.
		Input.mousePosition = new Vector3(50, Screen.height - 30, 0);
		Input.SetMouseButton(0, true);
		Engine.Frame(0.02f);
		Assert.Equal("Angry", animator.state);
		Assert.Equal(1, animator.GetLayerWeight(1));
		Input.SetMouseButton(0, false);
		// After release the weight shrinks by delayWeight's share each frame: 1 × 0.9 × 0.9 gives
		// 0.81 after two frames.
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.Equal(0.81f, animator.GetLayerWeight(1), 3);
	}

	[Fact]
	public void SceneryTurnsSpinsAndScrolls()
	{
		Add<Camera>("Camera", new Vector3(0, 5, -10), "MainCamera");
		LookAtBehaviour looking = Add<LookAtBehaviour>("Looking", Vector3.zero);
		looking.Target = Make("Target", new Vector3(10, 0, 0)).transform;
		LookAtCameraBehaviour sign = Add<LookAtCameraBehaviour>("Sign", Vector3.zero);
		Add<RotateBehaviour>("Turning", Vector3.zero).RotationAmount = new Vector3(0, 90, 0);
		RotateWheels wheel = Add<RotateWheels>("Wheel", Vector3.zero);
		Ventilation fan = Add<Ventilation>("Fan", Vector3.zero);
		ScrollBehaviour belt = Add<MeshRenderer>("Belt", Vector3.zero).gameObject.AddComponent<ScrollBehaviour>();
		belt.renderer.materials = new Material[] { new Material() };
		// Half a second of rotation and scrolling gives 45° on y at 90°/s, 25° on the wheel's x,
		// 50° on the fan's z and a texture offset of 0.5.
		Engine.Run(0.5f);

		Assert.Equal(0, Vector3.Angle(new Vector3(1, 0, 0), looking.transform.forward), 1);
		// The sign's forward ends within a degree of -z even though the camera is 5 units up, so
		// the camera's height does not tilt the sign.
		Assert.Equal(0, Vector3.Angle(new Vector3(0, 0, -1), sign.transform.forward), 1);
		Assert.Equal(45, GameObject.Find("Turning").transform.rotation.eulerAngles.y, 1);
		Assert.Equal(25, wheel.transform.rotation.eulerAngles.x, 1);
		Assert.Equal(50, fan.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(0.5f, belt.renderer.materials[0].GetTextureOffset("_MainTex").x, 3);

		Transform source = Make("Source", Vector3.zero).transform, target = Make("Aim", new Vector3(0, 0, -5)).transform;
		// Aim lies straight behind the source. A limited turn of 10 goes only part of the way,
		// while the instant turn reaches 180°.
		GlobalFuncs.RotateTowards(source, target, 10);
		Assert.InRange(source.rotation.eulerAngles.y, 1, 179);
		GlobalFuncs.RotateTowardsInstant(source, target);
		Assert.Equal(180, source.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void TimeLineSetsTheTimeScale()
	{
		Add<TimeLine>("TimeLine", Vector3.zero).setTimeLine = 0.5f;
		Engine.Frame(0.02f);
		// The timeline applies its scale again each frame, so resetting Time.timeScale to 1 lasts
		// only until the next frame.
		Time.timeScale = 1;
		Engine.Frame(0.02f);
		Assert.Equal(0.5f, Time.timeScale);
	}
}

/*
 * Runs the game from typed commands in place of a player loop. It registers two levels whose
 * builders make each scene's objects and wire their scripts, loads level 0, then turns each
 * console line into input and frames of 0.02 seconds. After each line it prints the drawn texts
 * and a status line. A key or click is held for exactly one frame and then released. An axis stays
 * set without a frame being run, and wait runs whole frames.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: builds the build's two levels with what their scenes hold, loads the first and
/// plays one typed input a line: key E, axis Vertical 1, click NewGame, wait 2.
/// </summary>
class Program
{
	static void Main()
	{
		Application.AddLevel("scene_1", SceneOne);
		Application.AddLevel("scene_2", SceneTwo);
		Application.LoadLevel(0);
		// LoadLevel only marks the level, so this frame builds scene_1 at its end, and the scene's
		// scripts get Start at the beginning of the next frame.
		Engine.Frame(0.02f);
		string line;
		// Stops once a script has called Application.Quit or standard input ends; the line that
		// led to Quit still gets its status printed.
		while (!Application.quitCalled && (line = Console.ReadLine()) != null)
		{
			// A blank or unknown command runs no frame but still prints the texts and status left
			// by the last frame.
			string[] word = line.Split(' ');
			if (word[0] == "key")
			{
				// The word must name a KeyCode member exactly, so key E gives KeyCode.E.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), word[1]);
				// Setting the key marks it both held and down, so one frame sees GetKeyDown and
				// GetKey. The frame's end clears down, and releasing the key afterwards keeps it
				// from being held into later frames.
				Input.SetKey(key, true);
				Engine.Frame(0.02f);
				Input.SetKey(key, false);
			}
			else if (word[0] == "axis")
				Input.SetAxis(word[1], float.Parse(word[2], CultureInfo.InvariantCulture));
			else if (word[0] == "click" && GameObject.Find(word[1]) != null)
			{
				// The named object's world position is projected through the MainCamera-tagged
				// camera into screen pixels, so the click lands on that object. SceneOne has two
				// boxes named Exit, so click Exit goes to whichever one Find returns.
				Input.mousePosition = Camera.main.WorldToScreenPoint(GameObject.Find(word[1]).transform.position);
				// Pressing before the frame and releasing after it gives GetMouseButtonDown for
				// that one frame only.
				Input.SetMouseButton(0, true);
				Engine.Frame(0.02f);
				Input.SetMouseButton(0, false);
			}
			else if (word[0] == "wait")
				Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
			// GUI.texts is cleared just before OnGUI in every frame, so it holds what the last
			// frame drew. After an axis command it is the frame before; after wait 2 it is the
			// last of round(2 / 0.02) = 100 frames. An axis value stays set until changed, so axis
			// Vertical 1 keeps acting through every later frame.
			foreach (string text in GUI.texts)
				Console.WriteLine("  [" + text + "]");
			PlayerCharacterSystem player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCharacterSystem>();
			// Printed for every line, known or not: level name, game state, time scale, player
			// position and life.
			Console.WriteLine("> " + Application.loadedLevelName + ", " + GUIControler.gameState + ", timeScale " + Time.timeScale + ", player at " + player.transform.position + ", life " + player.lifepoints);
		}
	}

	/// <summary>
	/// Parenting comes before localPosition, so the position is taken relative to the parent; this
	/// is what puts the menu boxes 3 units in front of the camera.
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.localPosition = position;
		return made;
	}

	/// <summary>
	/// Every box is a trigger cube of side size, 1 by default; callers that need another shape
	/// reset size afterwards, as the trap does.
	/// </summary>
	static Collider Box(string name, Vector3 position, GameObject parent = null, float size = 1)
	{
		Collider box = Make(name, position, parent).AddComponent<Collider>();
		box.isTrigger = true;
		box.size = new Vector3(size, size, size);
		return box;
	}

	/// <summary>
	/// The length decides when Animation treats the clip as over: a 1-second clip played at time 3
	/// stops playing at time 4.
	/// </summary>
	static AnimationClip Clip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	static AudioClip Sound(float length)
	{
		AudioClip sound = new AudioClip();
		sound.length = length;
		return sound;
	}

	/// <summary>
	/// Both scenes build the same player at the origin with the Player tag, which the status line
	/// looks up.
	/// </summary>
	static GameObject Player()
	{
		GameObject player = Make("Player", Vector3.zero, null, "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<MovementScript>();
		player.AddComponent<PlayerCharacterSystem>();
		player.AddComponent<ThirdPersonCharacter>();
		player.AddComponent<ThirdPersonUserControl>();
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<InventorySystem>();
		player.AddComponent<PlayerKeysList>();
		player.AddComponent<TrapMaker>();
		return player;
	}

	// The camera on the player, with the in-game menu hidden in front of it.
	static Camera FollowCamera(GameObject player)
	{
		// The MainCamera tag is what Camera.main searches for, and the click command depends on
		// it. The camera sits 5 up and 5 back and turns toward the player at the origin.
		Camera cam = Make("Main Camera", new Vector3(0, 5, -5), null, "MainCamera").AddComponent<Camera>();
		cam.transform.LookAt(player.transform);
		cam.gameObject.AddComponent<AttachCamera>().target = player.transform;
		InGameMenu menu = cam.gameObject.AddComponent<InGameMenu>();
		menu.cam = cam;
		menu.MenuParent = Make("Menu", Vector3.zero, cam.gameObject);
		// The menu buttons are 0.5 boxes 3 units ahead of the camera, so they project with
		// positive depth. Within each screen they are 1 apart vertically or 3 apart across.
		menu.Return = Box("Return", new Vector3(0, 0.5f, 3), menu.MenuParent, 0.5f);
		menu.Exit = Box("Exit", new Vector3(0, -0.5f, 3), menu.MenuParent, 0.5f);
		menu.DeathScreenParent = Make("DeathScreen", Vector3.zero, cam.gameObject);
		menu.Reset = Box("Reset", new Vector3(-1.5f, 0, 3), menu.DeathScreenParent, 0.5f);
		menu.Menu = Box("Menu", new Vector3(1.5f, 0, 3), menu.DeathScreenParent, 0.5f);
		menu.WinScreen = Make("WinScreen", Vector3.zero, cam.gameObject);
		menu.WinRestart = Box("WinRestart", new Vector3(0, 0.5f, 3), menu.WinScreen, 0.5f);
		menu.WinExit = Box("WinExit", new Vector3(0, -0.5f, 3), menu.WinScreen, 0.5f);
		// Engine.All skips inactive objects, so the hidden screens' boxes take no part until a
		// script activates them.
		menu.MenuParent.SetActive(false);
		menu.DeathScreenParent.SetActive(false);
		menu.WinScreen.SetActive(false);
		return cam;
	}

	// The main menu, the materials and the trap on the way north, a monster beyond the trap, and east
	// of it the key, the locked door and the way out.
	static void SceneOne()
	{
		GameObject player = Player();
		Camera cam = FollowCamera(player);
		// The main menu shares the follow camera; its three buttons stand 1 apart in a column, and
		// unlike the in-game screens its parent is left shown.
		FirstSceneMene mainMenu = cam.gameObject.AddComponent<FirstSceneMene>();
		mainMenu.cam = cam;
		mainMenu.firstMenuParent = Make("MainMenu", Vector3.zero, cam.gameObject);
		mainMenu.NewGame = Box("NewGame", new Vector3(0, 0.5f, 3), mainMenu.firstMenuParent, 0.5f);
		mainMenu.Slasku = Box("Slasku", new Vector3(0, -0.5f, 3), mainMenu.firstMenuParent, 0.5f);
		mainMenu.Exit = Box("Exit", new Vector3(0, -1.5f, 3), mainMenu.firstMenuParent, 0.5f);
		// The Slasku button carries its own AudioSource, and poslasku is given a 3-second clip.
		mainMenu.pslaskuSource = mainMenu.Slasku.gameObject.AddComponent<AudioSource>();
		mainMenu.poslasku = Sound(3);
		// SoundtrackPlay sits on the same object as the AudioSource, so its audio lookup finds the
		// 120-second soundtrack assigned below.
		mainMenu.sound = Make("Soundtrack", Vector3.zero, cam.gameObject).AddComponent<AudioSource>().gameObject.AddComponent<SoundtrackPlay>();
		mainMenu.sound.audio.clip = Sound(120);

		TrapMaker.itemTypes[] materials = { TrapMaker.itemTypes.drewno, TrapMaker.itemTypes.metal, TrapMaker.itemTypes.smieci };
		// Each material is named by its enum value and placed along the way north: i = 0, 1 and 2
		// put drewno at z 4, metal at 6 and smieci at 8, before WoodSticks at 10.
		for (int i = 0; i < 3; i++)
			Box(materials[i].ToString(), new Vector3(0, 0, 4 + 2 * i)).gameObject.AddComponent<PickUpItem>().itemType = materials[i];
		Box("WoodSticks", new Vector3(0, 0, 10)).gameObject.AddComponent<Item>();
		// The trap is widened to 4 by 2 by 1 across the path at z 20; it starts disarmed, with its
		// spikes hidden.
		Collider spikes = Box("Trap", new Vector3(0, 0, 20));
		spikes.size = new Vector3(4, 2, 1);
		spikes.gameObject.AddComponent<MeshRenderer>();
		TrapScript trap = spikes.gameObject.AddComponent<TrapScript>();
		trap.trapActive = false;
		trap.trapAnim = spikes.gameObject.AddComponent<Animation>();
		trap.trapAnim.AddClip(Clip("Kolce_default", 1), "Kolce_default");
		trap.trapDecorations = new GameObject[] { Make("Spikes", Vector3.zero, spikes.gameObject) };
		trap.trapDecorations[0].SetActive(false);
		// The arming cube, 4 units wide, sits 3 back from the trap, at z 17 relative to it, so the
		// player crosses it before reaching the spikes.
		trap.trapArmingArea = Box("TrapActivator", new Vector3(0, 0, -3), spikes.gameObject, 4);

		GameObject body = Make("Monster", new Vector3(0, 0, 35), null, "Enemy");
		// Turned 180 degrees about y, the monster faces down the path toward a player coming from
		// the south.
		body.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		body.AddComponent<Collider>();
		body.AddComponent<NavMeshAgent>();
		body.AddComponent<Rigidbody>();
		Animation anim = body.AddComponent<Animation>();
		// Every monster clip lasts 1.5 seconds, so an attack or death played through Animation
		// ends 1.5 seconds after it starts.
		foreach (string clip in new string[] { "Idle", "Walk", "Run", "Attack", "Attack_Left", "Attack_Right", "Death" })
			anim.AddClip(Clip(clip, 1.5f), clip);
		MonsterCharacterSystem monster = body.AddComponent<MonsterCharacterSystem>();
		monster.lifepoints = 10;
		monster.player = player.transform;
		// The monster's two path points lie 3 units to either side of it, at its own z.
		monster.idlePath = new Transform[] { Make("PathA", new Vector3(-3, 0, 35)).transform, Make("PathB", new Vector3(3, 0, 35)).transform };
		// The claws are a trigger box 1 unit ahead of the body, linked both ways: the weapon knows
		// its monster and the monster lists it.
		WeaponScript claws = Box("Claws", new Vector3(0, 0, 1), body).gameObject.AddComponent<WeaponScript>();
		claws.charSystem = monster;
		monster.weapons = new WeaponScript[] { claws };

		KeySystem key = Box("Key", new Vector3(10, 0, 17)).gameObject.AddComponent<KeySystem>();
		key.gameObject.tag = "Key";
		// keyID 2 matches the lock's requiredkeynumber 2. The key lies east at z 17, and the lock
		// at z 24 stands before the door at 26 and the end trigger at 30.
		key.keyID = 2;
		Zamek zamek = Box("Lock", new Vector3(10, 0, 24)).gameObject.AddComponent<Zamek>();
		zamek.requiredkeynumber = 2;
		zamek.Door = Make("Door", new Vector3(10, 0, 26)).AddComponent<Door>().transform;
		Box("End", new Vector3(10, 0, 30)).gameObject.AddComponent<SceneOneEndScript>();
	}

	// The generator that lights the hall and lets the tyrant out, and the notes east of it.
	static void SceneTwo()
	{
		GameObject player = Player();
		FollowCamera(player);
		GameObject body = Make("Tyrant", new Vector3(0, 0, 40), null, "Enemy");
		body.AddComponent<Collider>();
		body.AddComponent<NavMeshAgent>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<Animator>();
		TyrantCharacterSystem tyrant = body.AddComponent<TyrantCharacterSystem>();
		tyrant.lifepoints = 30;
		tyrant.player = player.transform;
		// While the tyrant is inactive, Engine.All skips its scripts and its NavMeshAgent; the
		// generator holds it as enemyToSpawn.
		body.SetActive(false);

		ButtonGenerator generator = Box("Generator", new Vector3(0, 0, 6)).gameObject.AddComponent<ButtonGenerator>();
		generator.myLight = Make("GeneratorLight", new Vector3(0, 2, 6)).AddComponent<Light>();
		generator.target = Make("Lever", new Vector3(1, 0, 6)).AddComponent<Animation>().transform;
		generator.target.animation.AddClip(Clip("Dzwignia_opening", 1), "Dzwignia_opening");
		generator.enemyToSpawn = body;
		// Both hall lamps start inactive, at z 12 and 24 above the path.
		generator.listOfLights = new Light[] { Make("Lamp", new Vector3(0, 4, 12)).AddComponent<Light>(), Make("Lamp", new Vector3(0, 4, 24)).AddComponent<Light>() };
		foreach (Light lamp in generator.listOfLights)
			lamp.gameObject.SetActive(false);
		// The notes box gets an AudioSource and a 3-second clip in end.
		End notes = Box("Notes", new Vector3(8, 0, 6)).gameObject.AddComponent<End>();
		notes.gameObject.AddComponent<AudioSource>();
		notes.end = Sound(3);
	}
}

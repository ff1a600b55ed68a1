using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its scene in code and drives it with frames, key presses and clicks.
/// </summary>
public class MenuTests : Scene
{
	InGameMenu menu;

	// The camera with the in-game menu in front of it, hidden; the death screen holds Reset and Menu.
	void BuildLevel()
	{
		Camera cam = MainCamera();
		menu = cam.gameObject.AddComponent<InGameMenu>();
		menu.cam = cam;
		menu.MenuParent = Child("Menu", cam.gameObject, Vector3.zero);
		menu.Return = Child<Collider>("Return", menu.MenuParent, new Vector3(0, 1, 5));
		menu.Exit = Child<Collider>("Exit", menu.MenuParent, new Vector3(0, -1, 5));
		menu.DeathScreenParent = Child("DeathScreen", cam.gameObject, Vector3.zero);
		menu.Reset = Child<Collider>("Reset", menu.DeathScreenParent, new Vector3(2, 1, 5));
		menu.Menu = Child<Collider>("Menu", menu.DeathScreenParent, new Vector3(2, -1, 5));
		menu.WinScreen = Child("WinScreen", cam.gameObject, Vector3.zero);
		menu.WinRestart = Child<Collider>("WinRestart", menu.WinScreen, new Vector3(-2, 1, 5));
		menu.WinExit = Child<Collider>("WinExit", menu.WinScreen, new Vector3(-2, -1, 5));
		// All three screens start hidden, so any screen that shows later was shown by the menu.
		menu.MenuParent.SetActive(false);
		menu.DeathScreenParent.SetActive(false);
		menu.WinScreen.SetActive(false);
	}

	[Fact]
	public void MainMenuStartsTheGame()
	{
		Camera cam = MainCamera();
		FirstSceneMene menu = cam.gameObject.AddComponent<FirstSceneMene>();
		menu.cam = cam;
		menu.firstMenuParent = Child("Menu", cam.gameObject, Vector3.zero);
		menu.NewGame = Child<Collider>("NewGame", menu.firstMenuParent, new Vector3(0, 1, 5));
		menu.Slasku = Child<Collider>("Slasku", menu.firstMenuParent, new Vector3(0, -1, 5));
		menu.Exit = Child<Collider>("Exit", menu.firstMenuParent, new Vector3(0, -3, 5));
		menu.pslaskuSource = menu.Slasku.gameObject.AddComponent<AudioSource>();
		menu.poslasku = new AudioClip();
		menu.sound = Add<AudioSource>("Soundtrack", Vector3.zero).gameObject.AddComponent<SoundtrackPlay>();
		// The soundtrack is started first, so the check after the first frame proves the menu
		// stopped it.
		menu.sound.audio.Play();

		// One frame puts the main menu in Preparation with time stopped.
		Engine.Frame(0.02f);
		Assert.Equal(GUIControler.GameState.Preparation, GUIControler.gameState);
		Assert.Equal(0, Time.timeScale);
		Assert.False(menu.sound.audio.isPlaying);

		// Slasku and Exit leave the menu up, so NewGame can still be clicked afterwards.
		Click(menu.Slasku);
		Assert.Same(menu.poslasku, menu.pslaskuSource.clip);
		Assert.True(menu.pslaskuSource.isPlaying);
		Click(menu.Exit);
		Assert.True(Application.quitCalled);

		Click(menu.NewGame);
		// The state change to Game is checked only after the next frame.
		Engine.Frame(0.02f);
		Assert.Equal(GUIControler.GameState.Game, GUIControler.gameState);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.firstMenuParent.activeSelf);
		Assert.True(menu.sound.audio.isPlaying);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void PauseMenuPausesReturnsAndLoads()
	{
		// Both levels build the same menu, so each load puts a new component in the field.
		Application.AddLevel("scene_1", BuildLevel);
		Application.AddLevel("scene_2", BuildLevel);
		// Loads index 1 (scene_2), so the later loads of index 0 can be told apart.
		Application.LoadLevel(1);
		Engine.Frame(0.02f);

		Press(KeyCode.Escape);
		Assert.Equal(GUIControler.GameState.Pause, GUIControler.gameState);
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.MenuParent.activeSelf);
		Press(KeyCode.Escape);
		Assert.Equal(GUIControler.GameState.Game, GUIControler.gameState);
		Assert.False(menu.MenuParent.activeSelf);
		// Return resumes just as a second Escape does, and sets the time scale back to 1.
		Press(KeyCode.Escape);
		Click(menu.Return);
		Assert.Equal(GUIControler.GameState.Game, GUIControler.gameState);
		Assert.Equal(1, Time.timeScale);

		Press(KeyCode.Escape);
		Click(menu.Menu);
		Assert.Equal(0, Application.loadedLevel);
		// Reset reloads level 0, the one now loaded. The rebuild replaces the field, so the old
		// menu is kept to compare.
		InGameMenu first = menu;
		Press(KeyCode.Escape);
		Click(menu.Reset);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotSame(first, menu);
		Press(KeyCode.Escape);
		Click(menu.Exit);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void DeathAndWinScreensShow()
	{
		Application.AddLevel("scene_1", BuildLevel);
		// The level is built directly. scene_1 is registered only so that WinRestart has a level
		// to load.
		BuildLevel();
		PixelFader.InitFadingPixel(Camera.main);
		PlayerCharacterSystem player = Player(new Vector3(0, 0, 20));
		Engine.Frame(0.02f);

		// 20 damage is enough for the death screen to show one frame later.
		player.DecLife(20);
		Engine.Frame(0.02f);
		Assert.True(menu.DeathScreenParent.activeSelf);

		// The win state is set directly. The next frame shows the screen and stops time.
		GUIControler.gameState = GUIControler.GameState.WinScreen;
		Engine.Frame(0.02f);
		Assert.True(menu.WinScreen.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Escape must not leave the win screen for the pause menu.
		Press(KeyCode.Escape);
		Assert.Equal(GUIControler.GameState.WinScreen, GUIControler.gameState);
		// After WinExit the scene keeps running, so WinRestart can still be clicked.
		Click(menu.WinExit);
		Assert.True(Application.quitCalled);
		InGameMenu first = menu;
		Click(menu.WinRestart);
		Assert.NotSame(first, menu);
	}

	[Fact]
	public void EndTriggerFadesOutAndLoadsSceneTwo()
	{
		bool built = false;
		// Index 0 builds nothing and index 1 raises the flag, so the flag can only come from
		// loading scene_2.
		Application.AddLevel("scene_1", null);
		Application.AddLevel("scene_2", () => built = true);
		MainCamera();
		Trigger("End", new Vector3(0, 0, 10)).AddComponent<SceneOneEndScript>();
		PlayerCharacterSystem player = Player(Vector3.zero);
		Engine.Frame(0.02f);

		Walk(player, new Vector3(0, 0, 10));
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeBlack"));
		// The load comes between 0.9 s and 1.1 s after the fade starts.
		Engine.Run(0.9f);
		Assert.False(built);
		Engine.Run(0.2f);
		Assert.True(built);
		Assert.Equal(1, Application.loadedLevel);
	}

	// Next and Back step through the levels, wrapping past the ends to 1 and to the last.
	[Fact]
	public void SceneLoaderStepsAndWraps()
	{
		// Each of the levels 0 to 2 builds its own loader, so the buttons exist after every load.
		for (int i = 0; i < 3; i++)
			Application.AddLevel("scene_" + i, () => Add<SceneLoader>("Loader", Vector3.zero));
		Application.LoadLevel(1);
		Engine.Frame(0.02f);
		// These are screen positions of the Next and Back buttons, clicked in screen coordinates.
		Vector3 next = new Vector3(30, 60, 0), back = new Vector3(30, 30, 0);

		Click(next);
		Assert.Equal(2, Application.loadedLevel);
		Click(next);
		Assert.Equal(1, Application.loadedLevel);
		Click(back);
		Assert.Equal(2, Application.loadedLevel);
		Click(back);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FadesWorkOnTheFadePixel()
	{
		Camera cam = MainCamera();
		PixelFader.InitFadingPixel(cam);
		Transform pixel = PixelFader.pixelFader.transform;
		Assert.Same(cam.transform, pixel.parent);
		// The fade pixel hangs from the camera, 0.1 units in front of it.
		Assert.Equal(0.1f, pixel.localPosition.z);

		PixelFader.FadeOut();
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeBlack"));
		PixelFader.FadeIn();
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeWhite"));
		// SetFading writes the alpha at once, with no animation.
		PixelFader.SetFading(0.3f);
		Assert.Equal(0.3f, PixelFader.pixelFader.color.a);
		PixelFader.FadeHalf();
		Assert.Equal(0.5f, PixelFader.pixelFader.color.a);
	}
}

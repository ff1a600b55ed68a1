using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void MainMenuStartsTheGame()
	{
		Camera cam = MainCamera();
		FirstSceneMene menu = cam.gameObject.AddComponent<FirstSceneMene>();
		menu.cam = cam;
		menu.firstMenuParent = Child<Transform>("Menu", cam, Vector3.zero).gameObject;
		menu.NewGame = Child<Collider>("NewGame", menu.firstMenuParent.transform, new Vector3(0, 1, 5));
		menu.Slasku = Child<Collider>("Slasku", menu.firstMenuParent.transform, new Vector3(0, -1, 5));
		menu.Exit = Child<Collider>("Exit", menu.firstMenuParent.transform, new Vector3(0, -3, 5));
		menu.pslaskuSource = menu.Slasku.gameObject.AddComponent<AudioSource>();
		menu.poslasku = new AudioClip();
		menu.sound = Add<AudioSource>("Soundtrack", Vector3.zero).gameObject.AddComponent<SoundtrackPlay>();
		menu.sound.audio.Play();

		Engine.Frame(0.02f);
		Assert.Equal(GUIControler.GameState.Preparation, GUIControler.gameState);
		Assert.Equal(0, Time.timeScale);
		Assert.False(menu.sound.audio.isPlaying);

		Click(menu.Slasku);
		Assert.Same(menu.poslasku, menu.pslaskuSource.clip);
		Assert.True(menu.pslaskuSource.isPlaying);
		Click(menu.Exit);
		Assert.True(Application.quitCalled);

		Click(menu.NewGame);
		Engine.Frame(0.02f);
		Assert.Equal(GUIControler.GameState.Game, GUIControler.gameState);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.firstMenuParent.activeSelf);
		Assert.True(menu.sound.audio.isPlaying);
		Assert.True(Screen.lockCursor);
	}
}

/*
 * Debug key bindings. On start it creates the fade overlay on the main camera, and each frame
 * single key presses trigger particle play and stop, hit, attack, death, resurrection and dance
 * animations, a ladder climb for a test dummy, and fading out or in.
 */
using UnityEngine;

public class GameTestingScript : MonoBehaviour {

	public DrabinkaScript drabScript;
	public GameObject testingDummy;
	public CharacterSystem charSys;
	public PlayerCharacterSystem playerCharSys;
	public MonsterCharacterSystem MonCharSys;

	//EFEKTY
	public FXParticles particleSys;


	private float value = 1.0f;
	void Start () {
		// FadeOut and FadeIn below rely on the overlay this creates.
		PixelFader.InitFadingPixel(Camera.main);
	}

	void Update () {

		if(Input.GetKeyDown(KeyCode.N))
		{
			particleSys.ListOfParticles[0].Play();
		}
		if(Input.GetKeyDown(KeyCode.B))
		{
			particleSys.ListOfParticles[0].Stop();
		}
		// The V key has an empty body.
		if(Input.GetKeyDown(KeyCode.V))
		{
		}

		if(Input.GetKeyDown(KeyCode.M))
		{
			playerCharSys.characterAnimator.SetTrigger("GetHit");
		}
		if(Input.GetKeyDown(KeyCode.H))
		{
			MonCharSys.GetHit();
		}

		if(Input.GetKeyDown(KeyCode.J))
		{
			MonCharSys.AttackAnim(2);
		}
		if(Input.GetKeyDown(KeyCode.K))
		{
			MonCharSys.AttackAnim(3);
		}
		
		if(Input.GetKeyDown(KeyCode.U))
		{
			charSys.Death();
		}
		if(Input.GetKeyDown(KeyCode.Y))
		{
			playerCharSys.ResurectCharacter();
		}
		if(Input.GetKeyDown(KeyCode.L))
		{
			playerCharSys.Dance();
		}

		if(Input.GetKeyDown(KeyCode.P))
		{
			drabScript.MoveAlongLadder(testingDummy);
		}

		if(Input.GetKeyDown(KeyCode.O))
		{
			PixelFader.FadeOut();
		}
		if(Input.GetKeyDown(KeyCode.I))
		{
			PixelFader.FadeIn();
		}
	}
}

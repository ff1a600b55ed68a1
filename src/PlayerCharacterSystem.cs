/*
 * The player-side CharacterSystem. It stores food, water and health rates and reports the Fire1
 * action button. It handles death and resurrection by toggling the animator, the
 * ThirdPersonCharacter controller, rigidbody physics and the screen fade. Death sets the global
 * game state to DeathScreen, which the in-game menu reacts to, and resurrection restores Game.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterSystem))]
public class PlayerCharacterSystem : CharacterSystem {

	public const string TAG = "Player";

	ThirdPersonCharacter thirdPCharacter;


    public Animator characterAnimator;
    private ThirdPersonUserControl playersInput;


    float foodRate = 1f;
    float waterRate = 1f;
    float healthRate = 1f;

    float foodDeclineRate = 0.05f;
    float waterDeclineRate = 0.1f;
    float healthDeclineRate = 0.01f;

    /// <summary>
    /// Lowers each stored rate by its decline.
    /// </summary>
    public void DecSurvivalStats() {
        DeclineValue(ref foodRate, foodDeclineRate);
        DeclineValue(ref waterRate, waterDeclineRate);
        DeclineValue(ref healthRate, healthDeclineRate);
    }

    /// <summary>
    /// Subtracts only when the result stays above 0.1, so a rate never falls to 0.1 or below; for
    /// example, 0.15 with a decline of 0.1 stays at 0.15.
    /// </summary>
    public void DeclineValue(ref float baseValue, float valueOfDecline) {
        if (baseValue - valueOfDecline > 0.1f) {
            baseValue -= valueOfDecline;
        }
    }


    // Use this for initialization
    void Start () {
        try
        {
            thirdPCharacter = this.GetComponent<ThirdPersonCharacter>();
		    characterAnimator = GetComponent<Animator> ();
        }
        catch { }
        // lifepoints and maxLifePoints come from CharacterSystem, so the player starts at full
        // health.
        lifepoints = maxLifePoints;

        playersInput = GetComponent<ThirdPersonUserControl>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public bool ActionButtonPressedDown(int button) {
        // Only button 1 is mapped; any other number returns false.
        if (button == 1 && Input.GetAxis("Fire1") > 0) { return true; }
        return false;
    }

    public override float getDamage(int animNum) {
        return damage;
    }

    public override void GetHitAnim() {
        characterAnimator.SetTrigger("GetHit");
    }

    public override void ResurectCharacter() {
        if (isDead)
        {
            isDead = false;
            lifepoints = maxLifePoints;
            //zwowlnienie gracza
            rigidbody.isKinematic = false;

            //zezwolenienia na skrypty sterujace graczem
            thirdPCharacter.dead = false;

            PixelFader.FadeIn();
            characterAnimator.SetBool("Dead", isDead);

            thirdPCharacter.enabled = true;


            GUIControler.gameState = GUIControler.GameState.Game;

        }
    }

    public override void Death() {

        // The isDead guard means repeated calls, such as from several kill triggers, run the death
        // sequence only once.
        if (!isDead)
        {
            isDead = true;
		    characterAnimator.SetBool("Dead", isDead);
			PixelFader.FadeOut();

		    //zablokowanie sterowania skryptu
		    thirdPCharacter.dead = true;

		    //blokada skryptu graczacego
		    thirdPCharacter.enabled = false;

		    //zatrzymanie dzialania fizyki gracza
		    rigidbody.isKinematic = true;


            GUIControler.gameState = GUIControler.GameState.DeathScreen;
        }
    }

    internal virtual void Dance()
    {
        characterAnimator.SetTrigger ("AnimDance");
    }
}

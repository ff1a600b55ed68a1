using UnityEngine;
using Xunit;

public class CharacterTests : Scene
{
	// The end trigger's Start sets up the fades that death and revival play.
	public CharacterTests()
	{
		MainCamera();
		Add<SceneOneEndScript>("End", new Vector3(0, 0, -100));
	}

	[Fact]
	public void PlayerTakesDamageDiesAndRevives()
	{
		PlayerCharacterSystem player = Player(Vector3.zero);
		ThirdPersonCharacter character = player.GetComponent<ThirdPersonCharacter>();
		Engine.Frame(0.02f);

		Assert.Equal(8, player.CalculateAmoutOfDamage(10), 3);
		player.DecLife(8);
		Assert.Equal(2, player.lifepoints, 3);
		player.GetHitAnim();
		Assert.True(player.characterAnimator.GetBool("GetHit"));

		player.DecLife(5);
		Assert.Equal(0, player.lifepoints);
		Assert.True(player.isDead);
		Assert.True(player.characterAnimator.GetBool("Dead"));
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeBlack"));
		Assert.True(character.dead);
		Assert.False(character.enabled);
		Assert.True(player.rigidbody.isKinematic);
		Assert.Equal(GUIControler.GameState.DeathScreen, GUIControler.gameState);

		player.ResurectCharacter();
		Assert.False(player.isDead);
		Assert.Equal(10, player.lifepoints);
		Assert.False(player.characterAnimator.GetBool("Dead"));
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeWhite"));
		Assert.False(character.dead);
		Assert.True(character.enabled);
		Assert.False(player.rigidbody.isKinematic);
		Assert.Equal(GUIControler.GameState.Game, GUIControler.gameState);
	}

	[Fact]
	public void MonsterPatrolsHuntsAttacksAndDies()
	{
		PlayerCharacterSystem player = Player(new Vector3(0, 0, 60));
		MonsterCharacterSystem monster = Monster(Vector3.zero, player);
		monster.idlePath = new Transform[] { Make("A", new Vector3(10, 0, 0)).transform, Make("B", Vector3.zero).transform };
		Engine.Run(2);
		Assert.Null(monster.target);
		Assert.InRange(monster.transform.position.x, 3, 3.5f);
		// A hit stutters for the Death clip's length.
		monster.GetHit();
		Engine.Run(0.5f);
		Assert.True(monster.animation.IsPlaying("Death"));
		Engine.Run(0.6f);

		player.transform.position = monster.transform.position + new Vector3(0, 0, 15);
		Engine.Run(1);
		Assert.Equal(3.5f, monster.agent.speed);
		Engine.Run(9);
		Assert.Same(player.transform, monster.target);
		Assert.True(Vector3.Distance(player.transform.position, monster.transform.position) < 3);
		Assert.True(monster.animation.IsPlaying("Attack") || monster.animation.IsPlaying("Attack_Left") || monster.animation.IsPlaying("Attack_Right"));

		Engine.Run(2);
		monster.GetHit();
		Engine.Run(0.5f);
		monster.Death();
		Vector3 corpse = monster.transform.position;
		player.transform.position += new Vector3(0, 0, 5);
		Engine.Run(3);
		Assert.Equal(corpse, monster.transform.position);
		Assert.True(monster.rigidbody.isKinematic);
	}

	// Heard within 10, seen standing in front within 20, lost beyond 40 out of sight or when the player
	// dies.
	[Fact]
	public void MonsterDetectionBands()
	{
		PlayerCharacterSystem player = Player(new Vector3(0, 0, 60));
		MonsterCharacterSystem monster = Monster(Vector3.zero, player);
		Engine.Frame(0.02f);

		Walk(player, new Vector3(0, 0, -15));
		Assert.Null(monster.target);
		Walk(player, new Vector3(0, 0, -9));
		Assert.Same(player.transform, monster.target);
		Walk(player, new Vector3(0, 0, 30));
		Assert.Same(player.transform, monster.target);
		Walk(player, new Vector3(0, 0, -45));
		Assert.Null(monster.target);

		Input.SetKey(KeyCode.C, true);
		Walk(player, new Vector3(0, 0, 15));
		Assert.Null(monster.target);
		Input.SetKey(KeyCode.C, false);
		Walk(player, new Vector3(0, 0, 15));
		Assert.Same(player.transform, monster.target);

		player.isDead = true;
		Walk(player, new Vector3(0, 0, 5));
		Assert.Null(monster.target);
	}

	[Fact]
	public void TyrantHuntsOnItsBandsAndAttacks()
	{
		PlayerCharacterSystem player = Player(new Vector3(0, 0, 60));
		GameObject body = Make("Tyrant", Vector3.zero, "Enemy");
		body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<NavMeshAgent>();
		Animator animator = body.AddComponent<Animator>();
		TyrantCharacterSystem tyrant = body.AddComponent<TyrantCharacterSystem>();
		tyrant.player = player.transform;
		Engine.Run(0.1f);
		Assert.Equal(0, animator.GetFloat("speed"));
		tyrant.idlePath = new Transform[] { Make("A", new Vector3(10, 0, 0)).transform };
		Engine.Frame(0.02f);
		Assert.Equal(0.5f, animator.GetFloat("speed"));

		Walk(player, tyrant.transform.position + new Vector3(0, 0, -25));
		Assert.Same(player.transform, tyrant.target);
		Assert.Equal(1, animator.GetFloat("speed"));
		Walk(player, tyrant.transform.position + new Vector3(0, 0, -40));
		Assert.Same(player.transform, tyrant.target);
		Walk(player, tyrant.transform.position + new Vector3(0, 0, -55));
		Assert.Null(tyrant.target);
		Input.SetKey(KeyCode.C, true);
		Walk(player, tyrant.transform.position + new Vector3(0, 0, -25));
		Assert.Null(tyrant.target);
		Walk(player, tyrant.transform.position + new Vector3(0, 0, 25));
		Assert.Same(player.transform, tyrant.target);

		Walk(player, tyrant.transform.position + new Vector3(0, 0, 2));
		Assert.True(animator.GetBool("Attack01") || animator.GetBool("Attack02"));
		tyrant.GetHit();
		Assert.True(animator.GetBool("GotHurt1"));
		tyrant.Death();
		Assert.True(animator.GetBool("Dead"));
		Assert.True(tyrant.rigidbody.isKinematic);
	}

	// A swing hits after its pre time, once, for the animation's damage, then clears the hit list.
	[Fact]
	public void WeaponHitsOncePerSwing()
	{
		PlayerCharacterSystem player = Player(new Vector3(0, 0, 2));
		MonsterCharacterSystem monster = Monster(Vector3.zero, player);
		WeaponScript weapon = Child<WeaponScript>("Weapon", monster.gameObject, new Vector3(0, 0, 2));
		weapon.gameObject.AddComponent<Collider>().isTrigger = true;
		weapon.charSystem = monster;
		monster.weapons = new WeaponScript[] { weapon };
		Engine.Run(0.04f);
		Engine.Run(0.4f);
		Assert.Equal(10, player.lifepoints);

		Engine.Run(0.6f);
		float afterOne = 10 - monster.getDamage(monster.currentAttackAnimation);
		Assert.Equal(afterOne, player.lifepoints);
		Engine.Run(0.4f);
		Assert.Equal(afterOne, player.lifepoints);
		Assert.Contains(player, monster.hittedCharacters);
		Engine.Run(0.6f);
		Assert.Empty(monster.hittedCharacters);
		Engine.Run(1);
		Assert.True(player.lifepoints < afterOne);
	}

	[Fact]
	public void KillZoneKillsThePlayer()
	{
		Trigger("Pit", new Vector3(0, 0, 5)).AddComponent<Killplayer>();
		PlayerCharacterSystem player = Player(Vector3.zero);
		Engine.Frame(0.02f);
		Walk(player, new Vector3(0, 0, 5));
		Assert.True(player.isDead);
	}

	[Fact]
	public void DebugHotkeysDoTheirActions()
	{
		PlayerCharacterSystem player = Player(new Vector3(0, 0, 60));
		MonsterCharacterSystem monster = Monster(Vector3.zero, player);
		GameTestingScript testing = Add<GameTestingScript>("Testing", Vector3.zero);
		testing.playerCharSys = player;
		testing.charSys = player;
		testing.MonCharSys = monster;
		testing.testingDummy = Make("Dummy", Vector3.zero);
		testing.drabScript = Add<DrabinkaScript>("Ladder", Vector3.zero);
		testing.drabScript.drabinka = new Transform[] { Make("Step", new Vector3(0, 2, 0)).transform };
		testing.particleSys = Add<FXParticles>("Effects", Vector3.zero);
		ParticleSystem sparks = Add<ParticleSystem>("Sparks", Vector3.zero);
		ParticleSystem smoke = Add<ParticleSystem>("Smoke", Vector3.zero);
		smoke.gameObject.SetActive(false);
		testing.particleSys.ListOfParticles.Add(sparks);
		testing.particleSys.ListOfParticles.Add(smoke);
		Engine.Frame(0.02f);
		monster.Death();
		Engine.Run(1.1f);

		Press(KeyCode.N);
		Assert.True(sparks.isPlaying);
		Press(KeyCode.B);
		Assert.False(sparks.isPlaying);
		Assert.Same(smoke, testing.particleSys.GetActive());
		Press(KeyCode.M);
		Assert.True(player.characterAnimator.GetBool("GetHit"));
		Press(KeyCode.L);
		Assert.True(player.characterAnimator.GetBool("AnimDance"));
		Press(KeyCode.U);
		Assert.True(player.isDead);
		Press(KeyCode.Y);
		Assert.False(player.isDead);

		Press(KeyCode.J);
		Assert.True(monster.animation.IsPlaying("Attack_Right"));
		Engine.Run(2.1f);
		Press(KeyCode.K);
		Assert.True(monster.animation.IsPlaying("Attack"));
		Engine.Run(2.1f);
		Press(KeyCode.H);
		Assert.True(monster.animation.IsPlaying("Death"));

		Press(KeyCode.P);
		Assert.True(testing.drabScript.isWorking);
		Engine.Run(0.5f);
		Assert.Equal(2, testing.testingDummy.transform.position.y, 3);
		Press(KeyCode.O);
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeBlack"));
		Press(KeyCode.I);
		Assert.True(PixelFader.pixelFaderAnim.IsPlaying("FadeWhite"));
	}
}

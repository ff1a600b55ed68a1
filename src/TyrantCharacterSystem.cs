/*
 * Animator-driven enemy AI on a NavMeshAgent that reuses the MonsterCharacterSystem action states.
 * Each frame until death, it updates its target by distance, movement and a wider view cone, then
 * walks, attacks or patrols. New attack triggers are gated by attackingTimer, a time stamp set
 * past the current attack or hurt clip's hard-coded length. Getting hit starts a stutter coroutine
 * that suspends decisions for the length of the hurt clip.
 */
using UnityEngine;
using System.Collections;
 
public class TyrantCharacterSystem : CharacterSystem {

	public const string TAG = "Enemy";

    private MonsterCharacterSystem.CurrentAction monsterAction = MonsterCharacterSystem.CurrentAction.Idle;
	public Transform target = null;
	private Animator animator = null;

    // AutoTargetSettings
    public float targetChangeTolerance = 1f;

    // Attack Settings
    public float attackRange = 3f;
    public float rotationSpeed = 5f;

    // Movement Settings
    public NavMeshAgent agent { get; private set; }
    private Vector3 targetPos;
	public Transform player;

	//hardcoding
	//combat time
	public float[] preTimes;
	// end of attack time
	public float[] damageTimes;
	// animation time
	private float attackAnim1 = 1.833f;//OK
	private float attackAnim2 = 2.083f;//OK

	float hurtAnim = 1.25f;//OK



	//different times so attack is realistic
	private float attackingTimer;
	private float baseSpeed;

	public Transform[] idlePath;

	private int currentIdlePathTarget;
	private float resttimer;
	public float animationSpeed = 1f;


	private void Start() {
		// Indices 0 and 1 match Attack01 and Attack02 through currentAttackAnimation.
		preTimes = new float[] {0.667f, 0.792f};//OK
		//damage times/last frame of attack
		damageTimes = new float[] {1.25f, 1.29f};//OK

		attackingTimer = Time.time;

        agent = GetComponentInChildren<NavMeshAgent>();
        animator = GetComponent<Animator>();

		baseSpeed = agent.speed;

		resttimer = Time.time;

	}
	
	private void Update() {
	
		if (monsterAction != MonsterCharacterSystem.CurrentAction.Dead){

			PlayerDetection(); // detekcja gracza

            MonsterAction();
		}
	}


	/// <summary>
	/// The detection tiers are: any player within 15; a standing player within 30; a crouching
	/// player within 30 only inside the 60-degree front cone. Beyond 50 the target is dropped, and
	/// between 30 and 50 the current target is kept.
	/// </summary>
	void PlayerDetection(){
		
	
		if(player.GetComponent<PlayerCharacterSystem>().isDead == false){

			//wykrycie przez dzwiek
			if (Vector3.Distance(player.position, this.transform.position) < 15){
				target = player;
			}

			//wykrycie przez chodzenie
			else
			if (!player.GetComponent<ThirdPersonCharacter>().IsCrouching() && 
			    (Vector3.Distance(player.position, this.transform.position) < 30)){
				target = player;
			}
			
			//wykrycie przez widok
			else
			if (Vector3.Angle(-transform.forward, (this.transform.position - player.position).normalized) < 60 && (Vector3.Distance(player.position, this.transform.position) < 30)){
				target = player;
			}

			else
				//utrata wzroku na przeciwnika jesli dalej niz 50 metrow
				if (Vector3.Distance(player.position, this.transform.position) > 50){
				target = null;
			}
		}
		else{
			target = null;
		}
	}

    void MonsterAction() {

		if (monsterAction == MonsterCharacterSystem.CurrentAction.Stutter) return;

		if (target != null) {
            // Unlike the animation-based monster, chasing starts as soon as the player leaves
            // attackRange.
            if (Vector3.Distance(target.position, this.transform.position) < attackRange) {
                monsterAction = MonsterCharacterSystem.CurrentAction.Attack;
            }
			else {
				monsterAction = MonsterCharacterSystem.CurrentAction.WalkToTarget;
			}
		}
		else {
			monsterAction = MonsterCharacterSystem.CurrentAction.Idle;
		}
		

        switch (monsterAction) {
            case MonsterCharacterSystem.CurrentAction.WalkToTarget: MoveToTarget(); break;
            case MonsterCharacterSystem.CurrentAction.Attack: Attack(); break;
			case MonsterCharacterSystem.CurrentAction.Idle: Idle(); break;
        }
    }

	void MoveToTarget(){
		if (target != null){
			// A new destination is set only when the target has moved more than
			// targetChangeTolerance, which is 1 unit by default.
			if ((target.position - targetPos).magnitude > targetChangeTolerance) {
				targetPos = target.position;
				agent.SetDestination(targetPos);
			}
			
			agent.transform.position = transform.position;
			agent.speed = baseSpeed;
			// Raises the blend speed to run without lowering it if something has set it higher.
			if(animator.GetFloat("speed") < 1f){
				animator.SetFloat("speed", 1f);
			}

		}
		else{
			agent.Stop();
		}
	}

	void Attack(){
		//zatrzumaj agenta
		agent.Stop();
		//obroc sie w kierunku celu
		RotateTowards(target);
		//animacja
        int i = Random.Range(0, 3);
        AttackAnim(i);
	}

    void RotateTowards(Transform target) {
	
		Vector3 dir = (target.position - this.transform.position).normalized;

        Quaternion lookRotation = Quaternion.LookRotation(dir);

        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * rotationSpeed);

    }


	void Idle(){
		if (idlePath.Length > 0 && resttimer<Time.time){
			animator.SetFloat("speed", 0.5f);
			agent.speed = baseSpeed / 2f;
			targetPos = idlePath[currentIdlePathTarget].position;
			agent.SetDestination(targetPos);


			//ustalanie celu, moze watpliwe ale zadziala
			if (this.collider.bounds.Contains(idlePath[currentIdlePathTarget].position)){
				if (currentIdlePathTarget < idlePath.Length - 1){
					currentIdlePathTarget++;
				}
				else{
					currentIdlePathTarget = 0;
				}
				//hardkod
				resttimer = Time.time + 5;
			}
		}
		else{
			agent.Stop();
			animator.SetFloat("speed", 0f);
		}
	}

    // ANIMATIONS
	public void GetHit(){

		if (monsterAction != MonsterCharacterSystem.CurrentAction.Stutter){
			StartCoroutine(Hurt());
		}

	}

    public override void GetHitAnim() {
        this.GetHit();
    }

    IEnumerator Hurt(){
		//zatrzymaj i zmien status przeciwnika
		agent.Stop();
		monsterAction = MonsterCharacterSystem.CurrentAction.Stutter;
		animator.SetTrigger("GotHurt1");
		// Setting attackingTimer to the end of the hurt clip keeps AttackAnim from firing a
		// trigger until that clip is over.
		attackingTimer = Time.time + hurtAnim;
		yield return new WaitForSeconds (hurtAnim);

		if (monsterAction == MonsterCharacterSystem.CurrentAction.Stutter) monsterAction = MonsterCharacterSystem.CurrentAction.Idle;
	}
	
	public void AttackAnim(int i){
		//parzyste
	if (attackingTimer < Time.time){
		// Since i is 0, 1 or 2, Attack01 (0 and 2) is chosen twice as often as Attack02 (1).
		if (i%2==0){
			animator.SetTrigger("Attack01");
			currentAttackAnimation = 0;
			attackingTimer = Time.time + attackAnim1;
		}
	
	if (i%2==1){
		animator.SetTrigger("Attack02");
		currentAttackAnimation = 1;
		attackingTimer = Time.time + attackAnim2;
	}
	}

	// This runs on every Attack frame, including while attackingTimer blocks a new trigger.
	AttackWithWeapons();
	}
	
	public void AttackWithWeapons(){
		//pozwala na zadanie obrażeń,  pre times, czasy że atak 
		//jest zaczynany, damage times, czasy końca zadawania obrażeń
		for (int i = 0; i < weapons.Length; i++){
            // weapons and currentAttackAnimation are inherited. The first two weapons follow the
            // clip's timing, and the rest use a fixed 0.1 to 1.5.
            if (i < 2) weapons[i].Attack(preTimes[currentAttackAnimation], damageTimes[currentAttackAnimation]);
            else weapons[i].Attack(0.1f, 1.5f);
		}
	}
	
	public override float getDamage(int animNum){
		// Attack01 deals 4 and Attack02 deals 6.
		if (animNum % 2 == 0){
			return 4f;
		}
		if (animNum % 2 == 1){
			return 6f;
		}
		return 4f;
	}

    public override void ResurectCharacter() {
    }

	public override void Death() {
        this.rigidbody.isKinematic = true;
        agent.Stop();
		monsterAction = MonsterCharacterSystem.CurrentAction.Dead;

        // The Dead state stops Update from running detection, and the Animator plays death through
        // the Dead bool.
        animator.SetBool("Dead", true);
    }

}

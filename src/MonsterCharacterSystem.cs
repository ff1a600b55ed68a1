/*
 * Animation-driven enemy AI on a NavMeshAgent. Each frame until it dies, it updates its target
 * from distance and a forward view cone, then picks walking, attacking or idling and runs it. Idle
 * patrols the idlePath points with five-second rests. Attacks play one of three clips and time the
 * weapons with preTimes and damageTimes. Being hit starts a stutter coroutine that suspends
 * decisions until the clip ends.
 */
using UnityEngine;
using System.Collections;
 
[RequireComponent(typeof(NavMeshAgent))]
public class MonsterCharacterSystem : CharacterSystem {

	public const string TAG = "Enemy";

    public enum CurrentAction {WalkToTarget, Idle, Attack, Stutter, Dead};
    private CurrentAction monsterAction = CurrentAction.Idle;
	public Transform target = null;
	private Animation anim = null;

    // AutoTargetSettings
    public float targetChangeTolerance = 1f;

    // Attack Settings
    public float attackRange = 3f;
    public float rotationSpeed = 5f;

    public float animationSpeed = 1f;

    // Movement Settings
    public NavMeshAgent agent { get; private set; }
    private Vector3 targetPos;
	public Transform player;
	//these times are combat times
	public float[] preTimes;
	public float[] damageTimes;

	private float baseSpeed;

	public Transform[] idlePath;

	private int currentIdlePathTarget;
	private float resttimer;


	private void Start() {
		// These arrays are indexed by currentAttackAnimation 0 to 2, matching Attack, Attack_Left
		// and Attack_Right, and they overwrite any Inspector values.
		preTimes = new float[] {0.7f, 0.58f, 0.50f};
		damageTimes = new float[] {1.16f, 1.0f, 1.0f};

        agent = GetComponentInChildren<NavMeshAgent>();
        anim = GetComponent<Animation>();

		baseSpeed = agent.speed;

		resttimer = Time.time;
	}
	
	private void Update() {
	
		if (monsterAction != CurrentAction.Dead){

			PlayerDetection(); // detekcja gracza

            MonsterAction();
		}
	}


	/// <summary>
	/// A live player within 10 units is always noticed. Otherwise, inside the 20-degree frontal
	/// cone only a standing player under 20 units is noticed, and beyond 40 the target is dropped.
	/// Because the cone branch skips the 40 check, a player 45 units away straight ahead stays
	/// targeted, and one at 30 units outside the cone also keeps the current target.
	/// </summary>
	void PlayerDetection(){
		
	
		if(player.GetComponent<PlayerCharacterSystem>().isDead == false){

			//wykrycie przez dzwiek
			if (Vector3.Distance(player.position, this.transform.position) < 10){
				target = player;
			}

			//wykrycie przez widok
			else
			if (Vector3.Angle(-transform.forward, (this.transform.position - player.position).normalized) < 20){
				//przyklad - sprawdzanie czy gracz jest w miarę blisko i czy kuca
				if (!player.GetComponent<ThirdPersonCharacter>().IsCrouching() && 
				    (Vector3.Distance(player.position, this.transform.position) < 20)){
					target = player;
				}
			}

			else
			//utrata wzroku na przeciwnika jesli dalej niz 40 metrow
			if (Vector3.Distance(player.position, this.transform.position) > 40){
				target = null;
			}
		}
		else{
			target = null;
		}
	}

    void MonsterAction() {

		if (monsterAction == CurrentAction.Stutter) return;

		if (target != null) {
            if (Vector3.Distance(target.position, this.transform.position) < attackRange) {
                monsterAction = CurrentAction.Attack;

            }
			else if(!anim.isPlaying){
				monsterAction = CurrentAction.WalkToTarget;
			}
		}
		else {
			monsterAction = CurrentAction.Idle;
		}
		

        switch (monsterAction) {
            case CurrentAction.WalkToTarget: MoveToTarget(); break;
            case CurrentAction.Attack: Attack(); break;
			case CurrentAction.Idle: Idle(); break;
        }
    }

	void MoveToTarget(){
		if (target != null){
			// Repaths only when the target has moved more than targetChangeTolerance since the
			// last destination; with a tolerance of 1, a 0.5-unit step keeps the old path.
			if ((target.position - targetPos).magnitude > targetChangeTolerance) {
				targetPos = target.position;
				agent.SetDestination(targetPos);
			}
			
			agent.transform.position = transform.position;
			agent.speed = baseSpeed;
            anim["Run"].speed = animationSpeed;
			anim.Play("Run");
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
        // Each frame covers a fraction of the remaining angle equal to deltaTime times
        // rotationSpeed, which is about 8% at 60 fps with a speed of 5.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * rotationSpeed);
    }


	void Idle(){
		if (idlePath.Length > 0 && resttimer<Time.time){
			anim.Play("Walk");
			agent.speed = baseSpeed / 2f;
			targetPos = idlePath[currentIdlePathTarget].position;
			agent.SetDestination(targetPos);


			// Reaching a point advances the index cyclically (with three points: 0, 1, 2, 0) and
			// starts a five-second rest, during which the else branch idles.
			if (this.collider.bounds.Contains(idlePath[currentIdlePathTarget].position)){
				if (currentIdlePathTarget < idlePath.Length - 1){
					currentIdlePathTarget++;
				}
				else{
					currentIdlePathTarget = 0;
				}

				resttimer = Time.time + 5;
			}
		}
		else{
			agent.Stop();
			anim.Play("Idle");
		}
	}

    // ANIMATIONS
	public void GetHit(){

		if (monsterAction != CurrentAction.Stutter){
			StartCoroutine(Hurt());
		}

	}

    public override void GetHitAnim() {
        this.GetHit();
    }

    /// <summary>
    /// Reuses the Death clip as the hurt reaction and waits its full length before returning to
    /// Idle, unless it died meanwhile.
    /// </summary>
    IEnumerator Hurt(){
	
		agent.Stop();
		monsterAction = CurrentAction.Stutter;
		anim.Play("Death");
		yield return new WaitForSeconds (anim["Death"].length);

		if (monsterAction == CurrentAction.Stutter) monsterAction = CurrentAction.Idle;
	}
	
	public void AttackAnim(int i){
		if(!anim.isPlaying){
			// Because i comes from Random.Range(0, 3), each clip has an equal chance, and the
			// weapons are triggered only when a new clip starts.
			if (i % 3 == 0){
				anim.Play("Attack");
                currentAttackAnimation = 0;
			}

			if (i % 3 == 1){
				anim.Play("Attack_Left");
                currentAttackAnimation = 1;
			}
			if (i % 3 == 2){
				anim.Play("Attack_Right");
				currentAttackAnimation = 2;
			}

			AttackWithWeapons();
		}
	}
	
	public void AttackWithWeapons(){
		//pozwala na zadanie obrażeń,  pre times, czasy że atak 
		//jest zaczynany, damage times, czasy końca zadawania obrażeń
		for (int i = 0; i < weapons.Length; i++){
            // weapons and currentAttackAnimation come from CharacterSystem. The first two weapons
            // use the current clip's timing, and any others use a fixed 0.1 to 1.5.
            if (i < 2) weapons[i].Attack(preTimes[currentAttackAnimation], damageTimes[currentAttackAnimation]);
            else weapons[i].Attack(0.1f, 1.5f);
		}
	}
	
	public override float getDamage(int animNum){
		if (animNum % 3 == 0){
			return 6f;
		}
		if (animNum % 3 == 1){
			return 4f;
		}
		if (animNum % 3 == 2){
			return 4f;
		}
		return 4f;
	}

    public override void ResurectCharacter() {
    }


    public override void Death() {
        this.rigidbody.isKinematic = true;
        agent.Stop();
        // Once the state is Dead, Update skips detection and actions from then on.
        monsterAction = CurrentAction.Dead;
        anim.Play("Death");
    }



}

/*
 * Weapon trigger that, after Attack opens a timed damage window, hurts Player-tagged colliders
 * when its owner is not a player.
 */
using UnityEngine;
using System.Collections;

public class WeaponScript : MonoBehaviour {

	public CharacterSystem charSystem;
	private bool weaponDealDamage;
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider col){

		if(weaponDealDamage && col.CompareTag("Player") && !charSystem.CompareTag("Player")){
			CharacterSystem character = col.GetComponent<CharacterSystem>();

			// The owner's hit list stops damage on every stay frame, so each victim gets one hit
			// per window.
			if(charSystem.CanHitThisVictim(character)){
				Debug.Log("Lol " + col.name + "  Lifeleft " + character.lifepoints);
				charSystem.AddHittedChar(character);
				character.GetHitAnim();
				// Damage comes from the owner's current attack animation.
				character.DecLife(charSystem.getDamage(charSystem.currentAttackAnimation));
			}
		}

	}

	public void Attack(float prepLength, float damageLength){
		StartCoroutine(AttackTimer(prepLength, damageLength));
	}

	IEnumerator AttackTimer(float prepLength, float damageLength){
		yield return new WaitForSeconds(prepLength);
		weaponDealDamage = true;
		
		yield return new WaitForSeconds(damageLength);
		weaponDealDamage = false;
		// Clearing here lets the next attack hit the same victims again.
		charSystem.ClearHittedCharsList();
	}
}

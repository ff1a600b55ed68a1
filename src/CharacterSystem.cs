/*
 * Base for fighting characters: holds life, damage and armor values, plus the victims already hit
 * by the current attack so one swing damages each target once; subclasses supply per-animation
 * damage, hit reaction, death and resurrection.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CharacterSystem : MonoBehaviour {

	public float lifepoints;
	public float maxLifePoints = 10;
	public float damage = 3;
	public float armor = 0.2f;

	public List<CharacterSystem> hittedCharacters; 
	public WeaponScript[] weapons;

	public bool isDead;

	public int currentAttackAnimation;

	// Use this for initialization
	void Start () {
		hittedCharacters = new List<CharacterSystem> ();
		lifepoints = maxLifePoints;
	}

	public void AddHittedChar(CharacterSystem character){
		if (!hittedCharacters.Contains (character)) {
			hittedCharacters.Add(character);
		}
	}

	public bool CanHitThisVictim(CharacterSystem character){
		if (hittedCharacters.Contains (character)) {
			return false;
		}
		return true;
	}

	public void ClearHittedCharsList(){
		hittedCharacters.Clear ();
	}

	/// <summary>
	/// Armor removes a fraction of incoming damage: 10 damage with armor 0.2 gives 8.
	/// </summary>
	public float CalculateAmoutOfDamage(float enemyDamage){
		return enemyDamage * (1 - armor);
	}

	public void DecLife(float value){
		float newHealth = lifepoints - value;

		// Reaching exactly zero also counts as death, e.g. 3 life minus 5 stores 0 and calls
		// Death.
		if (newHealth <= 0) {
			lifepoints = 0;
			Death ();
		} else {
			lifepoints = newHealth;
		}
	}

	public abstract float getDamage (int animNum);

	public abstract void GetHitAnim ();

	public abstract void ResurectCharacter ();

	public abstract void Death ();
}

/*
 * Spike trap that, while active, plays its clip and damages Player or Enemy tagged characters
 * entering its trigger, each only once since the hit list is only ever added to. Arming depends on
 * three static TrapMaker flags, which arming uses up.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrapScript : MonoBehaviour {

	public List<CharacterSystem> charactersHitted;

	public Collider trapArmingArea;
	public GameObject[] trapDecorations;
	public Animation trapAnim;

	public bool trapActive = true;
	/// <summary>
	/// Players and enemies take separate flat amounts; armor is not applied.
	/// </summary>
	public float trapDamage_player = 5f;
	public float trapDamage_monsters = 100f;

	// Use this for initialization
	void Start () {
		charactersHitted = new List<CharacterSystem> ();
	}

	public bool CanArmTrap(){
		if ( TrapMaker.haveGarbage && TrapMaker.haveMetal && TrapMaker.haveWood){
			return true;
		}
		return false;
	}

	public void ArmTrap(){

		if (CanArmTrap ()) {
			trapActive = true;

			for (int i = 0; i < trapDecorations.Length; ++i) {
				trapDecorations[i].SetActive (true);
			}

			// Arming consumes all three materials, so another trap needs them gathered again.
			TrapMaker.haveGarbage = false;
			TrapMaker.haveMetal = false;
			TrapMaker.haveWood = false;

			// Hides this object's own mesh while the decorations show.
			GetComponent<MeshRenderer>().enabled = false;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){

		if (col.CompareTag ("Player") && trapActive) {
			trapAnim.Play("Kolce_default");
			Debug.Log("Player");
			// Assumes the collider carries a CharacterSystem.
			CharacterSystem characterSystem = col.GetComponent<CharacterSystem>();

			if(!charactersHitted.Contains(characterSystem)){
				Debug.Log("Player!!!!");
				characterSystem.DecLife(trapDamage_player);
				charactersHitted.Add(characterSystem);
			}
		}

		if(col.CompareTag("Enemy") && trapActive){
			trapAnim.Play("Kolce_default");
			Debug.Log("Enemy " + col.name);

			CharacterSystem characterSystem = col.GetComponent<CharacterSystem>();
			if(!charactersHitted.Contains(characterSystem)){
				characterSystem.DecLife(trapDamage_monsters);
				charactersHitted.Add(characterSystem);
			}
		}
	}
}

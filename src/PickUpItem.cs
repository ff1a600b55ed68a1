/*
 * A pickup that, on player contact, sets the static TrapMaker flag matching itemType and then
 * destroys itself. The flags are shared by every TrapMaker and are reset in TrapMaker.Start.
 */
using UnityEngine;



public class PickUpItem : MonoBehaviour {
	
	public TrapMaker.itemTypes itemType;
		
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter (Collider col) {
		
		if(col.CompareTag("Player")){
			//wypisywanie do konsoli ze wzionles cos
			Debug.Log ("Picked Something");
			
			if( itemType == TrapMaker.itemTypes.metal){
				TrapMaker.haveMetal= true;
				
			}
			
			if( itemType == TrapMaker.itemTypes.lina){
				// lina sets haveString, which the TrapMaker arming check does not require.
				TrapMaker.haveString= true;
				
			}
			
			if( itemType == TrapMaker.itemTypes.drewno){
				TrapMaker.haveWood = true;
				
			}
			
			if( itemType == TrapMaker.itemTypes.smieci){
				TrapMaker.haveGarbage = true;
				
			}
			
			//niszczenie przedmiotu/schowania lub zebrania
			Destroy (this.gameObject);
		}
		
	}
	
}

/*
 * Lets the player arm a trap. Entering a trigger named TrapActivator stores the parent's
 * TrapScript, and leaving it clears it. Fire1 or E arms that trap when the player stands in its
 * arming area and holds wood, metal and garbage. OnGUI shows the same conditions as an on-screen
 * prompt.
 */
using UnityEngine;



public class TrapMaker : MonoBehaviour {

	public enum itemTypes{drewno, metal, lina, smieci}
	
	//ifs
	public static bool haveWood = false;
	public static bool haveMetal = false;
	public static bool haveString = false;
	public static bool haveGarbage = false;
	
	public TrapScript trap;

    private Vector3 screenPosition;
	
	// Use this for initialization
	void Start () {
	//deleting the existance of those items
	TrapMaker.haveWood = false;
	TrapMaker.haveMetal = false;
	TrapMaker.haveString = false;
	TrapMaker.haveGarbage = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Fire1 is read as an axis, so holding it calls ArmTrap on every frame the conditions
		// hold.
		if(Input.GetAxis ("Fire1")>0 || Input.GetKeyDown (KeyCode.E)){
			
			if(trap!= null && TrapMaker.haveWood && TrapMaker.haveMetal && TrapMaker.haveGarbage){
				
				//distance check
				if(trap.trapArmingArea.bounds.Contains (this.gameObject.transform.position)){
					
					this.PrepareTrap(this.trap);
					
				}
			
			}
		}
	}
	
	public void PrepareTrap(TrapScript armedTrap){
		
		armedTrap.ArmTrap ();
	}
	
	public void OnTriggerEnter(Collider col){
		
		if(col.name == "TrapActivator"){	
			try{
				trap = col.transform.parent.GetComponent<TrapScript>();
				
			}
			catch{}
		}
	}
	
	public void OnTriggerExit(Collider col){
		
		if(col.name == "TrapActivator"){	
			try{
				
				trap = null;
				
			}
			catch{}
		}
	}

    void OnGUI() {

        screenPosition = Camera.main.WorldToScreenPoint(transform.position);
        // WorldToScreenPoint puts its origin at the bottom left while GUI rects start at the top
        // left, so y is flipped.
        screenPosition.y = Screen.height - screenPosition.y;

        if (trap != null) {


            if (trap.trapArmingArea.bounds.Contains(this.gameObject.transform.position)) {
                if (TrapMaker.haveWood && TrapMaker.haveMetal && TrapMaker.haveGarbage) {
                    GUI.TextArea(new Rect(screenPosition.x - 10, screenPosition.y - 40, 120, 25), "[E] -Uzbrój pułapke");
                }
                else
                    GUI.TextArea(new Rect(screenPosition.x - 10, screenPosition.y - 40, 120, 50), "Potrzebuje drewna, metalu oraz trochę smieci");
            }
            
        }


    }
}

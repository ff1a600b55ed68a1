using UnityEngine;

public class Killplayer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any trigger collider tagged Player dies on entry; the Player object must carry
	/// PlayerCharacterSystem or this throws.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.CompareTag("Player")){
			col.transform.GetComponent<PlayerCharacterSystem>().Death();
		}
	}
}

using UnityEngine;

public class KeySystem : MonoBehaviour {
	/// <summary>
	/// Added to PlayerKeysList on pickup and matched against a lock's requiredkeynumber.
	/// </summary>
	public int keyID;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public int GetKeyNumber()
	{
		return keyID;
	}
}

/*
 * Collects key ids. Entering a trigger tagged Key adds that object's KeySystem number to MyKeys
 * and destroys the key, and SearchInList reports whether an id was collected.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerKeysList : MonoBehaviour {
	public List<int> MyKeys = new List<int>();

	void Start () {
	
	}

	void Update () {
	
	}

	public bool SearchInList(int value)
	{
		return MyKeys.Contains(value);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Key")
		{
			KeySystem myKey = other.gameObject.GetComponent<KeySystem>();
			MyKeys.Add(myKey.GetKeyNumber());
			Destroy(other.gameObject);
		}
	}
}

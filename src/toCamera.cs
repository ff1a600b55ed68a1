using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Field names are used elsewhere; renaming breaks serialized inspector values.
/// </summary>
public class toCamera : MonoBehaviour
{
	public List<GameObject> camera;
	public List<float> sec;
	public int howManyInRow, idScript;

	// Start is called before the first frame update
	void Start()
	{
		// Translate adds the player's position as an offset in this object's local space by
		// default, not setting it.
		transform.Translate(GameObject.FindGameObjectWithTag("Player").transform.position);
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void startVideo()
	{
	}
}

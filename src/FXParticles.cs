/*
 * Keeps a list of particle systems. GetActive returns the first one whose own game object is
 * inactive, or null when none is.
 */
using UnityEngine;
using System.Collections.Generic;

public class FXParticles : MonoBehaviour {

	public List<ParticleSystem> ListOfParticles;
	
	void Start () {		
	}


	public ParticleSystem GetActive()
	{
		for(int a = 0; a < ListOfParticles.Count; a ++)
		{
			if(!ListOfParticles[a].gameObject.activeSelf)
			{
				return ListOfParticles[a];
			}
		}
		return null;
	}
}

/*
 * Creates the fade overlay on start. When the player enters the trigger, it fades to black, waits
 * timeToSwitchScenes seconds, and then loads scene_2.
 */
using UnityEngine;
using System.Collections;

public class SceneOneEndScript : MonoBehaviour {

	public float timeToSwitchScenes = 1.0f;
	
	void Start () 
	{
		PixelFader.InitFadingPixel(Camera.main);
	}
	
	void OnTriggerEnter(Collider col)
	{	
		if(col.CompareTag("Player"))
		{
			StartCoroutine(endGameScreen());
		}
	}
	
	IEnumerator endGameScreen()
	{
		
		PixelFader.FadeOut();
		
		yield return new WaitForSeconds(timeToSwitchScenes);
		
		Application.LoadLevel("scene_2");
	}
}

/*
 * Draws a button per clip that cross-fades to it, and weights animator layer 1 by the left mouse
 * button.
 */
using UnityEngine;

public class FaceUpdate : MonoBehaviour {

	public AnimationClip[] animations;

	private Animator anim;
	public float delayWeight;
	private float current;

	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void OnGUI ()
	{
		foreach(var a in animations) {
			if (GUILayout.Button(a.name)) {
				anim.CrossFade(a.name, 0);
			}
		}
	}

	void Update(){

		if(Input.GetMouseButton(0)){
			current = 1;
		}else{
			// Eases toward zero per frame: delayWeight 0.5 gives 1, 0.5, 0.25.
			current = Mathf.Lerp(current,0,delayWeight);
		}

		anim.SetLayerWeight(1,current);

	}
}

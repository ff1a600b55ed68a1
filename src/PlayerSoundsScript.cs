/*
 * Plays random footstep clips while movement input is held and a jump clip on the Jump button,
 * spacing them out with time stamps.
 */
using UnityEngine;

public class PlayerSoundsScript : MonoBehaviour
{
	private float stepCycle;
	public float movementSpeed;
	public AudioClip [] footstepsAudio;
	public AudioClip jumpAudio;

	private float jumpAudioCycle;

	public ThirdPersonCharacter trdPChar;

	// Use this for initialization
	void Start ()
	{
		stepCycle = Time.time;
		jumpAudioCycle = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//audio footsteps
		float h = CrossPlatformInput.GetAxis ("Horizontal");
		float v = CrossPlatformInput.GetAxis ("Vertical");

		
		if(h!=0 || v!=0){
			if ( Time.time > stepCycle && Time.time > jumpAudioCycle && !trdPChar.IsJumping()) 
			{
				// Index 0 is excluded and the played clip is then swapped into slot 0, so the same
				// footstep never plays twice in a row.
				int n = Random.Range (1, footstepsAudio.Length);
				audio.clip = footstepsAudio[n];
				audio.Play ();
				
				footstepsAudio [n] = footstepsAudio [0];
				footstepsAudio [0] = audio.clip;
				
				stepCycle = Time.time + movementSpeed + audio.clip.length / 2;
			}
		}
		
		if(CrossPlatformInput.GetButton ("Jump") && Time.time > jumpAudioCycle){
			audio.clip = jumpAudio;
			audio.Play ();
			
			// Footsteps are also suppressed until the jump clip ends.
			jumpAudioCycle = Time.time  + jumpAudio.length;
		}
	}
}

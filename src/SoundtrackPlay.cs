using UnityEngine;

public class SoundtrackPlay : MonoBehaviour {

	/// <summary>
	/// Set by FirstSceneMene on New Game; from then on the soundtrack plays again whenever it stops.
	/// </summary>
	public bool StartWithSound;

	void Update () {
		if(StartWithSound && !audio.isPlaying)
		{
			audio.Play();
		}
	}
}

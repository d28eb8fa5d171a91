/*
 * Plays the out sound effect once on start, only when audio is enabled.
 */
using UnityEngine;

public class FailedOut : MonoBehaviour {
	
	public AudioClip gOutClip;
	
	private AudioManager gAudioManager;
	
	void Start () {
		gAudioManager = AudioManager.Instance;
		if(PrefsUtils.IsPlayAudio()){
		gAudioManager.PlaySFX(gOutClip,0.0f);
		}
	}
}

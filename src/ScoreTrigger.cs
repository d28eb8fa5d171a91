/*
 * Awards a point when an object named Fish(Clone) enters this trigger, plays the pass sound if
 * audio is on, and destroys itself so each trigger scores once.
 */
using System;
using UnityEngine;

public class ScoreTrigger : MonoBehaviour
{
		
		private Scene4Dispatcher gS4Dispatcher;

	    public AudioClip pass;   
	    private AudioManager gAudioManager;
		
		protected void Awake ()
		{
				gS4Dispatcher = Scene4Dispatcher.Instance ();
				gAudioManager = AudioManager.Instance;
		}

		void OnTriggerEnter (Collider collision)
		{
				if ("Fish(Clone)".Equals (collision.gameObject.name)) {
					Scene4State.Instance.Score ++;
					if(PrefsUtils.IsPlayAudio()){
					gAudioManager.PlaySFX(pass); 
					}
					Destroy (this.gameObject);
				}
		}  
    
}

/*
 * On start, shows one of four rating objects chosen by Grade: 1 activates gBest, 2 gGood, 3
 * gGeneral and 4 gBad. Each plays its matching sound when audio is on.
 */
using UnityEngine;

public class ZkEvaluate : MonoBehaviour
{
		public UnityEngine.GameObject gBest;
		public UnityEngine.GameObject gGood;
		public UnityEngine.GameObject gGeneral;
		public UnityEngine.GameObject gBad;

		public AudioClip best;
		public AudioClip good;
		public AudioClip general;
		public AudioClip bad;
		private AudioManager gAudioManager;

		/// <summary>
		/// Starts at -1, which matches no branch in Start, so nothing is shown unless Grade is set
		/// before Start runs.
		/// </summary>
		private int gGrade = -1;

		public int Grade {
				get { return gGrade; } 
				set { gGrade = value; } 
		}

		// Use this for initialization
		void Start ()
		{
				gAudioManager = AudioManager.Instance;

				if (Grade == 1) {
						gBest.SetActive (true);
						if (PrefsUtils.IsPlayAudio ()) {
								gAudioManager.PlaySFX (best, 0);
						}
				} else if (Grade == 2) {
						gGood.SetActive (true);
						if (PrefsUtils.IsPlayAudio ()) {
								gAudioManager.PlaySFX (good, 0);
						}
				} else if (Grade == 3) {
						gGeneral.SetActive (true);
						if (PrefsUtils.IsPlayAudio ()) {
								gAudioManager.PlaySFX (general, 0);
						}
				} else if (Grade == 4) {
						gBad.SetActive (true);
						if (PrefsUtils.IsPlayAudio ()) {
								gAudioManager.PlaySFX (bad, 0);
						}
				}
		}
	
		// Update is called once per frame
		void Update ()
		{

		}

		int FinalGrade ()
		{
				return 0;
		}
}

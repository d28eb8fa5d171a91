/*
 * Drives the player's fish. A control event from the dispatcher gives it an upward velocity and a
 * brief tilt. A trigger hit on an object named StoneBottom or StoneTop reports death through the
 * dispatcher. Falling to y -1.56, or the game reaching game over, ends the game. The shared state
 * lives in Scene4State: once IsDestroy is set, jumps and further hits are ignored, and IsGameOver
 * makes Update run DoGameOver once.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody))]
[RequireComponent (typeof(BoxCollider))]
public class Fish : MonoBehaviour
{
		private Transform mTransform;
		
		private Scene4Dispatcher gS4Dispatcher;
		
		public GameObject gBody;
	
		public AudioClip hit;
		public AudioClip dead;
		public AudioClip jump;
		private AudioManager gAudioManager;
		
		private bool gIsTriggerEntered;

		private bool flag = true;

		// Use this for initialization
		void Start ()
		{
				mTransform = transform;
				gS4Dispatcher = Scene4Dispatcher.Instance ();
				gAudioManager = AudioManager.Instance;
				gS4Dispatcher.OnGameControlPressed += OnButtonPressed;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (flag) {
						if (mTransform.localPosition.y <= -1.56f || Scene4State.Instance.IsGameOver) {
								// Cleared before DoGameOver so the end-of-game steps run once,
								// even though Update keeps being called.
								flag = false;
								DoGameOver ();
						}
				}
		}
		
		void OnButtonPressed (bool isPressed)
		{
				if (!Scene4State.Instance.IsDestroy && !gIsTriggerEntered) {
						if (mTransform.localPosition.y < 6 && isPressed) {
								if (PrefsUtils.IsPlayAudio ()) {
										gAudioManager.PlaySFX (jump, 0);
								}
								// TransformDirection turns local up into world space, so the jump
								// follows the fish's own rotation; the velocity is replaced, not
								// added, so every jump starts at the same speed of 5.
								gameObject.rigidbody.velocity = gameObject.transform.TransformDirection (new Vector3 (0, 5, 0));
								gBody.transform.Rotate (new Vector3 (0, 0, 15));
								Invoke ("ResetPosition", 0.3f);               
						} else {

						}
				}
		}
		
		void ResetPosition ()
		{
				gBody.transform.rotation = new Quaternion ();
		}

		void OnTriggerEnter (Collider collision)
		{
				if (!Scene4State.Instance.IsDestroy && !"ScoreIncreaseBoard".Equals (collision.gameObject.name) && !gIsTriggerEntered) {
						if ("StoneBottom".Equals (collision.gameObject.name) || "StoneTop".Equals (collision.gameObject.name)) {
								gS4Dispatcher.OnFishDead ();
								gIsTriggerEntered = true;
								Scene4State.Instance.IsDestroy = true;
								if (PrefsUtils.IsPlayAudio()) {
										gAudioManager.PlaySFX (hit);
									gAudioManager.PlayBGM(dead,false);
								}
								CancelInvoke ("ResetPosition");
								ResetPosition ();
								gBody.transform.Rotate (new Vector3 (0, 0, -85));
						}
				}
		
		}
		
		void DoGameOver ()
		{
				if (!gIsTriggerEntered) {
					if(PrefsUtils.IsPlayAudio ())
						{
				gAudioManager.PlaySFX (hit);
						}
				}
				gS4Dispatcher.OnGameOver ();
				gBody.GetComponent<tk2dSpriteAnimator> ().Stop ();
				gameObject.GetComponent<Rigidbody> ().useGravity = false;
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		}
}

/*
 * Moves the basket back and forth between x = -2.7 and 2.7 while the shared timer runs, speeding
 * up as time runs out. It plays a goal animation and sound whenever the static basketFlag is set.
 */
using UnityEngine;

public class ZkBasketMove : MonoBehaviour {

	Transform mTransform;
	/// <summary>
	/// Static speed in units per second; ZkLv1GameControl sets it back to 2 on restart and at game
	/// over.
	/// </summary>
	public static float translate = 2f;
	private AudioManager gAudioManager;
	public AudioClip goalClip;
	
	float mTime;
	
	bool moveToRight=true;
	bool moveToLeft;
	
	public tk2dSpriteAnimator BasketSpriteAnimator;
	public static bool basketFlag;

	// Use this for initialization
	void Start () {
		mTransform=transform;
		gAudioManager = AudioManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		if (ZkTimerControl.timeStart) {
			BasketMove();
		}
		mTime=ZkTimerControl.timeLeft;
		// Speed is 2 at the start, 3 below 15 s left and 4 below 7 s left; the later check
		// overrides the earlier.
		if(mTime<15f){
			translate=3f;
		}
		if(mTime<7f){
			translate=4f;
		}
		BasketAnimControl();
	}
	
	void BasketMove(){
		
		if (moveToLeft)
		{
			gameObject.transform.Translate(new Vector3(-1,0,0)*translate*Time.deltaTime);

			// Direction flips on the first frame past a bound, so the basket can overshoot by one
			// frame's step.
			if(mTransform.position.x<=-2.7)
			{
				moveToRight=true;
				moveToLeft=false;
			}
		}
		
		if(moveToRight)
		{
			gameObject.transform.Translate(new Vector3(1,0,0)*translate*Time.deltaTime);
			
			if(mTransform.position.x>=2.7)
			{
				moveToLeft=true;
				moveToRight=false;
			}
		}
	}
	
	public void BasketAnimControl(){
		if(basketFlag)
		{
			BasketSpriteAnimator.Play();
			// The flag is cleared right away, so each time it is set plays the animation once.
			basketFlag=false;
			if(PrefsUtils.IsPlayAudio()){
				gAudioManager.PlaySFX(goalClip);
			}
		}
	}
}

/*
 * Pause overlay that reads taps itself. Update turns the last press into world coordinates and
 * tests it against three fixed rectangles for Continue, Again and Home. isClicked lets only one
 * action fire per page, and isPlayClip allows one click sound. Continue restores time and closes
 * the page, and Home returns through MenuButtonDispatcher. Again charges through StoreLogic.Replay
 * and then either restarts after a coin animation or shows the low-coin dialog with time still
 * frozen.
 */
using UnityEngine;

public class PausePage : MonoBehaviour
{
	public GameObject gObjectPoint;
	public AudioClip buttonClip;
	public GameObject gCoinDecide1;

	public UIButton AgainButton;
	public UIButton HomeButton;
	public UIButton ContinueButton;

	private GameObject gCoinUnenoughDialogClone;
	private GameObject gCoinUnenoughDialog;

	private AudioManager gAudioManager;
	private MenuButtonDispatcher gMenuButtonDispatcher;
	private bool isPlayClip = true; 
	private bool isClicked = true;
	/// <summary>
	/// Holds the last press until the next one, so the hit tests below keep seeing it on every
	/// frame; isClicked stops it from acting twice.
	/// </summary>
	private Vector3 mouseDownPosition;
	private bool flag = true;

	// Use this for initialization
	void Start ()
	{
		gAudioManager = AudioManager.Instance;
		gMenuButtonDispatcher = MenuButtonDispatcher.Instance ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			mouseDownPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}

		//Continue
		if (mouseDownPosition.x > 1.5f && mouseDownPosition.x < 2.6f && mouseDownPosition.y > -2.8f 
		    && mouseDownPosition.y < -1.8f &&isClicked == true) {

			GameContinue();
			GameObject ob = GameObject.Find("PauseButton");
			// Enables PauseButton at once; GameContinue also enables it again after 0.2 s.
			ob.GetComponent<UIButton>().enabled = true;
			if(PrefsUtils.IsPlayAudio() && isPlayClip == true)
			{			
				gAudioManager.PlaySFX(buttonClip, 0);
				isPlayClip = false;
			}
			// Clearing isClicked blocks every branch on later frames, so the page acts only once.
			isClicked = false;
		}
		//Again
		if(mouseDownPosition.x > -2.6f && mouseDownPosition.x < -1.5f && mouseDownPosition.y > -2.8f 
		   && mouseDownPosition.y < -1.8f &&isClicked == true)
		{
			GameAgain();
			if(PrefsUtils.IsPlayAudio() && isPlayClip == true)
			{	
				gAudioManager.PlaySFX(buttonClip, 0);
				isPlayClip = false;
			}
			isClicked = false;
		}
		//Home
		if(mouseDownPosition.x > -0.6f && mouseDownPosition.x < 0.6f && mouseDownPosition.y > -2.8f 
		   && mouseDownPosition.y < -1.8f)
		{
			if(isClicked == true)
			{
				GoHome();
				if(PrefsUtils.IsPlayAudio() && isPlayClip == true)
				{	
					gAudioManager.PlaySFX(buttonClip, 0);
					isPlayClip = false;
				}
			}
			// Home clears isClicked even when it was already false, which has the same effect as
			// the other buttons.
			isClicked = false;
		}
	}

	public void GameContinue()
	{
		// Time is restored first because the 0.2 s Invoke and delayed Destroy run on scaled time
		// and would stall at timeScale 0.
		Time.timeScale = 1;
		gObjectPoint.GetComponent<TweenScale>().enabled = true;
		Invoke ("PauseButtonEnable", 0.2f);
		Destroy (gameObject, 0.2f);
	}

	void PauseButtonEnable()
	{
		GameObject ob = GameObject.Find("PauseButton");
		ob.GetComponent<UIButton>().enabled = true;
	}

	public void GoHome()
	{
		Debug.Log ("goHome");

		Time.timeScale = 1;
		gMenuButtonDispatcher.OnReturnClicked ();	
		Destroy (gameObject, 0.2f);
		System.GC.Collect();
	}
	
	public void GameAgain()
	{
		// flag stops a second Replay charge from repeated taps.
		if(flag){
			flag = false;
			var s = StoreLogic.Replay();
			// Any result other than this fixed success message is treated as too few coins.
			if("购买成功".Equals(s)){
				var n = Instantiate(gCoinDecide1) as GameObject;
				Destroy(n,1.0f);
				// Time resumes so the 1.2 s RestartGame fires; the coin effect is removed at 1.0
				// s, before the restart.
				Time.timeScale = 1 ;
				Invoke("RestartGame",1.2f);
			}else{
				gCoinUnenoughDialog = Resources.Load("Prefab/Dialog/UnEnoughCoinDialog")as GameObject;
				Debug.Log("playAgain FAILED");
				gCoinUnenoughDialogClone = Instantiate(gCoinUnenoughDialog) as GameObject;
				// Called at once: time is frozen and the page is destroyed below, so a queued call
				// would never run.
				PauseButtonEnable ();
				// Keeps the game frozen behind the low-coin dialog.
				Pause ();
				Destroy(gameObject);
			}
		}

	}

	void RestartGame()
	{

		// Runs a garbage collection before asking the dispatcher to restart, then removes the page
		// 0.2 s later.
		System.GC.Collect();
		gMenuButtonDispatcher.OnRestartClicked ();
		Destroy (gameObject, 0.2f);

	}

	void Pause()
	{
		Time.timeScale = 0;
	}
}

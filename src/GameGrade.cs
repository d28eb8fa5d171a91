/*
 * Runs the end-of-level result screen. It fills a slider toward a target derived from the scene's
 * evaluated grade and steps a letter grade sprite in time with it, then queues a load of
 * "RankScene" or "Failed". Start computes grade and target and starts MoveProgressBar and
 * MoveGrade, which share timeSincePageStart. MoveGrade calls SetGrade every frame; SetGrade swaps
 * the letter, plays one sound guarded by flag and IsAudioPlay, and schedules the scene change. The
 * static isNewRecode and coinNum are read here and reset once used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameGrade : MonoBehaviour
{
	/// <summary>
	/// Index 0 is F and index 6 is S; SetGrade indexes this array directly, so a grade outside 0 to
	/// 6 throws.
	/// </summary>
	public static string[]gGrade = new string[]{
		"sprite_evaluate_f",
		"sprite_evaluate_e",
		"sprite_evaluate_d",
		"sprite_evaluate_c",
		"sprite_evaluate_b",
		"sprite_evaluate_a",
		"sprite_evaluate_s"
	};

	private const float TIME_TO_COMPLETE_PROGRESS_BAR = 2f;
	
	public UISlider gUISlider;
	public GameObject gAninS;
	public GameObject gGradeS;
	public tk2dSprite gBgS;
	public GameObject gLihua;
	public GameObject gMusicBg;
	public GameObject gNewRecode;
	public AudioClip gSAudio;
	public AudioClip gOtherAudio;

	private GameObject gMusicBgClone;
	private AudioManager gAudioManager;
	private SceneEntity gScene;
	private bool flag = true;
	private int grade;
	public GameObject[] gSprite;

	public static bool isNewRecode = false;
	public static int coinNum = 0;
	
	/// <summary>
	/// Both coroutines' first loops add to this clock, so while both run it advances twice per
	/// frame.
	/// </summary>
	private float timeSincePageStart=0f;
	private float progressBarChaseVelocity=0f;
	private float gradeChaseVelocity=0f;
	
	private float progressBarTarget;
	private Scene1 s1;
	
	
	// Use this for initialization
	private void Start ()
	{
		gAudioManager = AudioManager.Instance;
		gScene = SceneGlobal.CurScene;
		gMusicBgClone = GameObject.FindGameObjectWithTag ("mainbg");
		if (gMusicBgClone == null){
			gMusicBgClone =Instantiate(gMusicBg) as GameObject;
		}
		// One more than the evaluated grade, so the bar target is grade/7; evaluated 3 gives grade
		// 4 and a target of about 0.571.
		grade = gScene.EvaluateGrade(gScene.OwnScore)+1;
		progressBarTarget=1f/7f*grade;
		gUISlider.value = 0f;
		StartCoroutine (MoveProgressBar (progressBarTarget));
		StartCoroutine(MoveGrade(grade-1));
	}

	private void Update(){
		Debug.Log (coinNum);
	}

	/// <summary>
	/// Set once MoveGrade's linear phase ends; SetGrade plays a sound only after this, and flag
	/// limits it to one play.
	/// </summary>
	bool IsAudioPlay=false;
	
	/// <summary>
	/// First loop fills at a linear rate until it passes the target; second loop eases toward the
	/// target for as long as the scene lives.
	/// </summary>
	private IEnumerator MoveProgressBar (float progressBarTarget)
	{
		while (gUISlider.value <= progressBarTarget) {
			gUISlider.value = timeSincePageStart / TIME_TO_COMPLETE_PROGRESS_BAR;
			yield return null;
			timeSincePageStart += tk2dUITime.deltaTime / TIME_TO_COMPLETE_PROGRESS_BAR;
			// The badge shows once, because clearing isNewRecode keeps either loop from activating
			// it again.
			if (gUISlider.value == 1 && isNewRecode){
				gNewRecode.SetActive(true);
				isNewRecode = false;
			}
			
		}
		while (true) {
			float smoothTime = 0.5f;
			gUISlider.value = Mathf.SmoothDamp (gUISlider.value, progressBarTarget, ref progressBarChaseVelocity, smoothTime, Mathf.Infinity, Time.deltaTime);
			// A grade of 1 here means an evaluated F, which never shows the new-record badge from
			// this loop.
			if (gUISlider.value >= progressBarTarget && isNewRecode && grade != 1){
				gNewRecode.SetActive(true);
				isNewRecode = false;
			}
			yield return 0;
		}
		
	}
	
	private IEnumerator MoveGrade (int grade)
	{
		float mGrade = 1f;
		// The parameter is the evaluated grade; 0 or 1 skips this loop because mGrade starts at 1.
		while (mGrade < grade) {
			// With evaluated 3, the bar target is about 0.571 and the divisor about 0.381, so mGrade
			// reaches 3 when the shared clock is near 0.762.
			mGrade= 1+timeSincePageStart / (progressBarTarget*2/grade);
			SetGrade((int)mGrade);
			// Lights the star just below the current whole grade, so stars fill in order as mGrade
			// climbs.
			gSprite[(int)mGrade-1].GetComponent<UISprite>().spriteName = "sprite_evaluate_bright";
			yield return null;
			timeSincePageStart +=tk2dUITime.deltaTime / TIME_TO_COMPLETE_PROGRESS_BAR;
		}
		if (mGrade >= grade) {

			IsAudioPlay=true;
			

			yield return null;
		} 
		while (true) {
			float smoothTime = 0.5f;
			// The (int) casts truncate, so while the eased mGrade is still below grade, the lower
			// whole grade is shown.
			mGrade = Mathf.SmoothDamp (mGrade, grade, ref gradeChaseVelocity, smoothTime, Mathf.Infinity, Time.deltaTime);
			SetGrade((int)mGrade);
			if(grade == 1){
				gSprite[0].GetComponent<UISprite>().spriteName = "sprite_evaluate_bright";
			}
			// Uses index grade once settled, so gSprite needs more than grade entries.
			gSprite[(int)mGrade].GetComponent<UISprite>().spriteName = "sprite_evaluate_bright";
			yield return 0;
		}
		
	}

	private void SetGrade (int grade)
	{
		gGradeS.GetComponent<UISprite>().spriteName = gGrade[grade];
			if (grade == 6) {
			gGradeS.SetActive (false);
			gAninS.SetActive (true);
			gLihua.SetActive (true);
			gBgS.gameObject.SetActive (true);
				
			ShowCoin();
			if(IsAudioPlay && flag){
				flag = false;
				// Drops the 4 s exits queued while the bar passed the lower grades, so the S
				// shows for its full 5 seconds.
				CancelInvoke ("DoSuccess");
				if (PrefsUtils.IsPlayAudio()){
					gAudioManager.PlaySFX(gSAudio,0.0f);
				}
				
			}
				

			// SetGrade runs every frame from MoveGrade, so a call is queued each frame; the first
			// one loads the scene after 5 seconds.
			Invoke ("DoSuccess",5f);
		} else if (grade == 0) {
			// Grade 0 is F and leads to the failure scene after 2.5 seconds.
			Invoke ("DoFailure",2.5f);
		} else {
			if(IsAudioPlay && flag){
				flag = false;
				if (PrefsUtils.IsPlayAudio()){
					gAudioManager.PlaySFX(gOtherAudio,0.0f);
				}
				
			}				
			Invoke ("DoSuccess",4f);
		}
	}

	AsyncOperation async;
	private IEnumerator LoadSuccess ()
	{
		async = Application.LoadLevelAsync("RankScene");
		yield return async;
	}
	
	private IEnumerator LoadFailure ()
	{
		async = Application.LoadLevelAsync("Failed");
		yield return async;
	}

	private void DoSuccess ()
	{
		Application.LoadLevel("RankScene");
	}

	private void DoFailure ()
	{
		Application.LoadLevel("Failed");
	}

	public void ShowCoin(){
		// Only 2 and 5 show a popup; any other value leaves coinNum unchanged.
		if (coinNum == 2) {
			GameObject coinPopup = Instantiate(Resources.Load("Prefab/Dialog/Coin2")) as GameObject;
			Destroy(coinPopup, 1f);
			coinNum = 0;
		} else if (coinNum == 5) {
			GameObject coinPopup = Instantiate(Resources.Load("Prefab/Dialog/Coin5")) as GameObject;
			Destroy(coinPopup, 1f);
			coinNum = 0;
		}

	}

}

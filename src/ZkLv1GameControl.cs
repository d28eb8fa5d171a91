/*
 * Sets up the timed ball game. It resets the shared statics (25 s on the timer, score 0, basket
 * speed 2), makes the background and buttons, and starts the timer after a 2.4 s ready animation.
 * When ZkTimerControl runs out, gameOver waits 1 s, records the score and the high score, and
 * loads the Grade scene once.
 */
using UnityEngine;
using System.Collections;

public class ZkLv1GameControl : MonoBehaviour {
	
	public GameObject gBallButton;
	public GameObject gReadyGo;
	public GameObject gBackGround;
	
	private static ZkLv1GameControl gUIInstance;
	private GameObject gGameGradeNewClone;
	private GameObject readygoClone;
	private GameObject gBallButtonClone;
	private GameObject gBackGroundClone;
	private AudioManager gAudioManager;
	private SceneEntity gScene;
	private int  score;
	private bool isUpdateScore = true;
	private bool isSuccess= true;
	private bool updateScoreText;
	private float scoredis;
	private AsyncOperation async;
	private float maxScore;
	public static bool isGameOver= false;
	/**
     * 获取本类静态实例
     */
    public static ZkLv1GameControl Instance()
    {
        if (gUIInstance == null)
        {
            gUIInstance = (ZkLv1GameControl)FindObjectOfType(typeof(ZkLv1GameControl));
        }

        return gUIInstance;
    }
	
	// Use this for initialization
	void Start () {
		GameRestart();
	}
	
	#region 游戏准备
	void GameRestart(){
		ZkTimerControl.timeStart=false;
		ZkTimerControl.timeLeft=25f;
		ZkScoreControl.ballScore=0;
		ZkBasketMove.translate=2f; 
		gScene = SceneGlobal.CurScene;
		Instantiate(Resources.Load("Prefab/Common/RestartRoot"));
		gBackGroundClone = Instantiate(gBackGround) as GameObject;
		gBallButtonClone = Instantiate(gBallButton) as GameObject;
    	
    	ReadyGo();
		gAudioManager = AudioManager.Instance;
		
		// Destroyed at the same 2.4 s mark that ReadyGoFinish starts the timer.
		Destroy(readygoClone,2.4f);
		Invoke("ReadyGoFinish",2.4f);
	}
	
	void ReadyGoFinish(){
		ZkTimerControl.timeStart=true;
	}
	
	void ReadyGo()
	{
		readygoClone = Instantiate(gReadyGo) as GameObject;
	}
	#endregion	
	
	void UpdateScoreText(){
		if(isUpdateScore){
			Grade();
		}
		// Cleared after the first call, so the Grade scene is requested only once per instance.
		isUpdateScore=false;
	}
	
	IEnumerator LoadGrade(){
		async = Application.LoadLevelAsync("Grade");	
		yield return async;
	}
	 
	void Grade(){
		StartCoroutine(LoadGrade());
   	}
		 
	void DoSuccess(){
		 Invoke("ShowMainSuccess",3f);
	}
	
	void Update () {
	}
	
	public IEnumerator gameOver(){
		isGameOver=true;
		yield return new WaitForSeconds(1f);
		score=ZkScoreControl.ballScore;
		maxScore = gScene.HighScore;
		gScene.OwnScore = ZkScoreControl.ballScore;
		StoreLogic.PlayScene(gScene.Index, gScene.OwnScore,gScene.EvaluateGrade(gScene.OwnScore));
		// Here a higher ball count is better, unlike the time-based games, so the record is
		// replaced only when it is beaten.
		if(maxScore<score){
			GameGrade.isNewRecode=true;
    		gScene.HighScore=score;
			DbData.SaveToDB(gScene.Index, gScene.HighScore, gScene.OwnScore, gScene.EvaluateGrade(gScene.HighScore));
		}
		updateScoreText=true;
		// The statics are reset because they outlive this scene and are read by the timer and the
		// basket.
		ZkTimerControl.timeLeft=25f;
		ZkBasketMove.translate=2f; 
    	ZkTimerControl.timeStart=false;
		UpdateScoreText();
	}
	
}

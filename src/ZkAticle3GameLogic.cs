/*
 * Runs a seven-round reaction game through delegates held by ZkDc. Start registers handlers for
 * start timing, end timing, press-out and restart, and then shows the ready animation. Each round
 * raises gProgress and calls ZkDc.StartGameHandler. EndTiming adds the round time, and 0.5 s later
 * a tip grade appears; 1 s after that the next round starts, or the averaged score is saved and
 * the Grade scene loads. PressOut marks a loss, shows gOut and loads FailTips after 2.5 s.
 */
using UnityEngine;
using System.Collections;

public class ZkAticle3GameLogic : MonoBehaviour {

 public GameObject gReadyGo;
 public GameObject gEvaluate;
 public GameObject gKillButton;
 public GameObject gOut;
 
 private GameObject gReadyGoClone;
 private GameObject gEvaluateClone;
 private GameObject gKillPageClone;

  private ZkDc gDc;
  private SceneEntity gScene;
   
  private float gRecordTime;//计时器时间
  private int gProgress = 0;//进度条
  private int gMaxProgress = 7;//最大次数
  private float gUseTime;//使用极限时间
  private float gUseTotalTime;//累加极限时间
  private bool gIsTiming;//极限计时器开始
  private bool isGameLose;//是否失败 
  private int totalMs;//总成绩 
  private float maxScore;//最大分数
  private AsyncOperation async;
  #region Unity Functions

  // 启动
  void Start()
  {
  	gScene = SceneGlobal.CurScene;
	gDc = ZkDc.Instance();
    gDc.Aticle3StartTimingHandler = new ZkDc.Aticle3Delegate(ZkAticle3StartTiming);
    gDc.Aticle3EndTimingHandler = new ZkDc.Aticle3Delegate(ZkAticle3EndTiming);
	gDc.Aticle3PressOutHandler = new ZkDc.Aticle3Delegate(ZkAticle3PressOut);
    gDc.Aticle3StartGameHandler = new ZkDc.Aticle3Delegate(ZkAticle3ReadyStart);
	//初始化UI
    Instantiate( Resources.Load("Prefab/Common/RestartRoot"));
    ZkAticle3ReadyStart();
  }

  // 更新
  void Update()
  {
    // 显示累计时间
    if (gKillPageClone != null && gIsTiming)
    {
      // Only runs while the kill page exists and the clock is on; 0.75 s elapsed is sent as 750.
      int milSec = (int)((Time.time - gRecordTime) * 1000);
      gDc.Aticle3ShowTimeHandler(milSec);
    }
  }

  #endregion

  #region 游戏

  // 评分
  void ZkAticle3Evaluate()
  {
  	// After a press-out no grade is shown and ZkAticle3NextStep is never scheduled, so the rounds
  	// stop.
  	if(!isGameLose)
  	{
  		gEvaluateClone = Instantiate(gEvaluate) as GameObject;
    	gEvaluateClone.GetComponent<ZkEvaluate>().Grade = gScene.EvaluateScore(gUseTime);
    	Invoke("ZkAticle3NextStep",1f);
  	}

  }
  void ZkBigAticle3Evaluate(){
		// Average time per round in ms: 7.7 s over 7 rounds gives 1100.
		totalMs = (int) ( (gUseTotalTime*1000)/gMaxProgress );
    	//成绩
    	gScene.OwnScore=totalMs;
    	maxScore = gScene.HighScore;
    	StoreLogic.PlayScene(gScene.Index, gScene.OwnScore,gScene.EvaluateGrade(gScene.OwnScore));
    	// Lower is better; a stored high score of 0 or below is treated as no record.
    	if( maxScore>totalMs || maxScore<=0){
    		gScene.HighScore=totalMs;
			GameGrade.isNewRecode=true;
    		maxScore=totalMs;
    		DbData.SaveToDB(gScene.Index, gScene.HighScore, gScene.OwnScore, gScene.EvaluateGrade(gScene.HighScore));
    	} 	
    	Grade();
	}
	
	IEnumerator LoadGrade(){
		async = Application.LoadLevelAsync("Grade");	
		yield return async;
	}
	
	void Grade(){
		StartCoroutine(LoadGrade());		 
  	}
	
  // 评分后跳出
  void ZkAticle3NextStep()
  {
  	//释放之前prefab
	if(gEvaluateClone != null)
  	{
  		Destroy(gEvaluateClone);
  		gEvaluateClone=null;
  	}
    // gProgress is raised when a round starts, so after the seventh round's grade it equals 7 and
    // the game ends.
    if (gProgress < gMaxProgress)
    {
      ZkAticle3StartGame();
    }
    else
    {
      //游戏结束跳转到   成绩界面
      ZkBigAticle3Evaluate();
    }
  }

  // 游戏准备
  void ZkAticle3ReadyStart()
  {
    //初始化杀死菜刀
    if (gKillPageClone == null)
    {
      gKillPageClone = Instantiate(gKillButton) as GameObject;

  
    }
    
    // Clears the totals, the lost flag and the calls still pending, so a retry does not carry
    // over anything of the previous attempt.
    gUseTotalTime = 0;
    gProgress = 0;
    isGameLose = false;
    CancelInvoke ();
    gReadyGoClone = Instantiate(gReadyGo) as GameObject;
    Invoke("ZkAticle3ReadyEnd", 2.4f);
  }

  // 游戏准备完成
  void ZkAticle3ReadyEnd()
  {
    Destroy(gReadyGoClone);

    ZkAticle3StartGame();
  }

  // 开始游戏
  void ZkAticle3StartGame()
  {
    gProgress++;

    gDc.StartGameHandler();
  }

  // 启动计时
  void ZkAticle3StartTiming()
  {
    gRecordTime = Time.time;
    gIsTiming = true;
  }

  // 停止计时
  void ZkAticle3EndTiming()
  {
    gIsTiming = false;
    gUseTime = Time.time - gRecordTime;
    
    gUseTotalTime+= gUseTime;
    Invoke("ZkAticle3Evaluate",0.5f);
  }  
  // 用时太长
  void ZkAticle3PressOut()
  {
  	isGameLose=true;
  	 Instantiate(gOut);
  	 Invoke("FailedTips",2.5f);
  }
  void FailedTips(){
	Application.LoadLevel("FailTips");	
  }	
  #endregion
}

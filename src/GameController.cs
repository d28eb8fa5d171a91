/*
 * Runs a timed cutting game: a ready animation plays, then a random item with a scrollbar meter
 * slides in with the hand, and a clock runs until the item is fully cut. Each button click routed
 * through Scene2Dispatcher lowers the meter and the remaining cut count. Reaching exactly zero
 * scores the elapsed time after 0.3 s and starts the next item. Cutting past zero, including a
 * click during that 0.3 s, ends the game and loads the FailTips scene. After gMaxProgress scored
 * items the average time in ms is saved and the Grade scene loads. The rounds share the tween in
 * com, the isTiming and isSuccess flags and the static cutHandFlag.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
  	public GameObject gReadyGo;
   	public GameObject Tips;
	public GameObject gUIRoot;
	public GameObject gOut;
	public GameObject[] prefab;
	public Transform CreateCutThing;
	public Transform CutPoint;
	public GameObject Hand;
	public Transform HandOutPoint;
	public Transform HandPoint;
	
	public AudioClip gKnifeAudio;//播放切ble轨迹声
	public AudioClip gCutAudio;//播放切确点声
	
	private GameObject gEvaluateClone;
   	private GameObject gUIRootClone;
	private int gScoreF=3300;
	private UILabel gUILabel;
	private UIButton gUIButton;
	private int gProgress;
	private int gMaxProgress= 7;
	private int gTotalCutTime;
	private string AnimationName = "cut";
	private tk2dUIScrollbar Slider;
	private tk2dSpriteAnimator knifeAnim;
	private ZkDc gInstance;
	private int DeltaMillisec=300;
	/// <summary>
	/// Paired by index with cutNum: an item needs cutNum[i] clicks and each click lowers the meter
	/// by cutDelta[i]; for index 0 that is 2 clicks of 0.48.
	/// </summary>
	private float[] cutDelta ={0.48f,0.1f,0.16f,0.048f,0.15f,0.14f,0.07f,0.33f};
	private int[] cutNum={2,9,5,20,6,7,13,3};
	private int CutNum;
	private float CutDelta;
	/// <summary>
	/// Static, so the running sum of scored times is shared by every instance; ResetTotalCutTime
	/// sets it back to 0.
	/// </summary>
	private static float gTotalScore;
	private int CutPosition;
	private float timer;
	private float useTime;
	/// <summary>
	/// True while the reaction timer runs; Update then shows the elapsed ms.
	/// </summary>
	private bool isTiming=true;
	/// <summary>
	/// Cleared on a failed cut so CreateCut spawns no new item and a pending SkipSuccess scores
	/// nothing.
	/// </summary>
	private static bool cutHandFlag=true;
	private AudioManager gAudioManager;
	
	private Scene2Dispatcher gScene2Dispatcher;
	private SceneEntity gScene;
	private bool isSuccess= false;
	private int totalMs;
	private float maxScore;
	private AsyncOperation async;
	
	// Use this for initialization
	void Start () {
		ZkP2RestartGame();
	}
	#region 游戏准备
	/// <summary>
	/// Also registered as the ZkDc restart delegate, so it runs again on retry. ReleasePrefabs must
	/// run before InitUIRoot and ResetTotalCutTime, because the latter writes to the label that
	/// InitUIRoot has just made.
	/// </summary>
	private void ZkP2RestartGame(){
		gScene = SceneGlobal.CurScene;
		gAudioManager = AudioManager.Instance;
		
		gInstance = ZkDc.Instance();
		gInstance.ZkP2StartGame=new ZkDc.Aticle2Delegate(ZkP2RestartGame);
		gScene2Dispatcher = Scene2Dispatcher.Instance();
		gScene2Dispatcher.OnButtonClicked = new Scene2Dispatcher.OnButtonClickedDelegate(CutProgressBar);

		ReleasePrefabs();
		InitUIRoot();
    	//清空计数
    	ResetTotalCutTime();
    	//倒计时
    	ReadyGo();
	}
	
	private void InitUIRoot(){
		Instantiate( Resources.Load("Prefab/Common/RestartRoot"));
      	gUIRootClone = Instantiate(gUIRoot) as GameObject;
            gUILabel = gUIRootClone.GetComponentInChildren<UILabel>();
			gUILabel.text = "0000";
      	gUIButton = gUIRootClone.GetComponentInChildren<UIButton>();
			if(gUIButton != null)
         	 	gUIButton.enabled = true;
	}
	
	private void ReleasePrefabs(){
		//释放之前prefab
		if(gUIRootClone != null)
  		{
  			Destroy(gUIRootClone);
  			gUIRootClone=null;
  		}
  		if(gEvaluateClone!=null)
  		{
  			Destroy(gEvaluateClone);
  			gEvaluateClone=null;
  		}
		// A restart also drops the item on screen and what the last game still had pending.
		if(Slider != null)
		{
			Destroy(Slider.gameObject);
		}
		// Drops pending Invoke calls and coroutines, such as OnReadyGoFinished, TipsOver, GameOver
		// or SkipSuccess, so none of them fires into the new game.
		CancelInvoke();
		StopAllCoroutines();
		if(com!=null)
		{
			EventDelegate.Remove(com.onFinished, OnFinished);
		}
	}
	
	private void ResetTotalCutTime(){
		gUILabel.text = "0000";
      	gTotalScore = 0;
        gTotalCutTime = gMaxProgress;
		isTiming=true;
	}
	
  	void ReadyGo()
  	{   
      // Stops the clock shown by Update during the 2.4 s ready animation. The clock restarts in
      // OnReadyGoFinished, at the same moment the animation object is destroyed.
      isTiming=false;
  	  cutHandFlag=true;

      GameObject a = Instantiate(gReadyGo) as GameObject;
      Destroy(a,2.4f);
  	  Invoke("OnReadyGoFinished",2.4f);
  	}
  	#endregion
	public void OnReadyGoFinished(){
		isTiming=true;
		CreateCut();
	}

  	void CreateCut()
  	{
  		isSuccess=false;
		timer = Time.time;
        useTime = 0;
        isTiming = true;
        if(cutHandFlag)
        {
			if(PrefsUtils.IsPlayAudio()){
				gAudioManager.PlaySFX(gKnifeAudio);
			}
          // Random.Range with int arguments excludes the upper bound, so indices 0 to 6 are drawn.
          int indexRandom = UnityEngine.Random.Range(0, 7);//随机切东西
          GameObject a = Instantiate(prefab[indexRandom], CreateCutThing.position, Quaternion.identity) as GameObject;
		  Slider = a.GetComponent<tk2dUIScrollbar>();
		  GameObject k= GameObject.Find("Knife");
		  knifeAnim = k.GetComponent<tk2dSpriteAnimator>();
		  CutPosition = cutNum[indexRandom];
		  CutDelta = cutDelta[indexRandom];
          Slider.Value = 1f;
          // Both tweens call OnCreateFinished, which only enables the button. Because the hand's
          // Move runs second, com ends up holding the hand's tween.
          Move(a, CreateCutThing.position, CutPoint.position, OnCreateFinished);
          Move(Hand, HandOutPoint.position, HandPoint.position, OnCreateFinished);
        }
  	}
	
	void Update () {
		if(isTiming){
			// The elapsed time is shown as milliseconds padded to four digits; 1.234 s appears as
			// 1234.
			useTime = Time.time - timer;
			gScene2Dispatcher.OnSetScore((useTime*1000).ToString("0000"));
		}
	}
	
	public void CutProgressBar()
 	{
   		// Once isSuccess is set, clicks are ignored until the next CreateCut clears it. Example
   		// for index 0: the meter goes 1 → 0.52 with count 1, then → 0.04 with count 0, which
   		// starts SkipSuccess; a third click before it finishes makes the count -1 and fails.
   		if (!isSuccess) {
            CutPosition--;
            Slider.Value = Slider.Value - CutDelta;
            if (CutPosition > 0) {
				PlayCutAnimation();
            } else if (CutPosition == 0) {
				PlayCutAnimation();
				StartCoroutine(SkipSuccess());
            }
            else {
                timer = Time.time;
                isTiming = false;
                if (Slider != null) {
                    Destroy(Slider.gameObject);
                }
                Move(Hand, HandPoint.position, HandOutPoint.position, null);
                Slider = null;
                cutHandFlag = false;
                if (gUIButton != null) {
                    gUIButton.enabled = false;
                }
				ZkFailedTipsAnimShow();
            }
        }
 	}
   
	#region 弹出失败界面
   	void ZkFailedTipsAnimShow(){
		if(gUIRootClone != null)
  		{
  			Destroy(gUIRootClone);
  			gUIRootClone=null;
  		}
		Instantiate(gOut);
		Invoke("FailedTips",2.5f);
	}
	
	void FailedTips(){
		Application.LoadLevel("FailTips");	
	}	
	#endregion 
	
	#region 切中成功
  	IEnumerator SkipSuccess()
  	{
    	yield return new WaitForSeconds(0.3f);
    	// This runs 0.3 s after the last cut, and a failing extra click in between clears
    	// cutHandFlag, so the success is not scored.
    	if (cutHandFlag)
    	{
    		if(gUIButton != null)
    		{
     			gUIButton.enabled = false;
    		}
    	
    		isSuccess=true;
     		// Forces the meter to empty, because the deltas can leave a small remainder, such as
     		// 0.04 for index 0.
     		Slider.Value = 0;
	    	isTiming = false;
      		gTotalScore += useTime;
      		gTotalCutTime-=1;
      		
      		Perfect(useTime);
      		if(gTotalCutTime>0){
      			Invoke("TipsOver",1f);	
      		}else{
      			Invoke("GameOver",1f);
      		}
    	}
  	}
	
	void GameOver() 
	{
		if(com!=null)
		{
			EventDelegate.Remove(com.onFinished, OnFinished);
		}
		//释放之前prefab
		if(gUIRootClone != null)
  		{
  			Destroy(gUIRootClone);
  			gUIRootClone=null;
  		}
		if(gUIButton!=null)
    	{
     		gUIButton.enabled=false;
    	}
    	//每次结束记录分数
		ZkBigAticle3Evaluate();
   	}
	
	void ZkBigAticle3Evaluate(){
		// Gives the average time per item in ms, where lower is better; a total of 9.1 s over 7
		// items gives 1300.
		totalMs = (int) ( (gTotalScore*1000)/gMaxProgress );
    	//成绩
    	maxScore = gScene.HighScore;
    	SceneGlobal.CurScene.OwnScore=totalMs;
		StoreLogic.PlayScene(gScene.Index, gScene.OwnScore,gScene.EvaluateGrade(gScene.OwnScore));
    	// A stored high score of 0 or below counts as no record, so the first result is always
    	// saved.
    	if( maxScore>totalMs || maxScore<=0){
    		gScene.HighScore=totalMs;
    		maxScore=totalMs;
			GameGrade.isNewRecode=true;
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
  
 	void Perfect(float time)
 	{
   		gEvaluateClone = Instantiate(Tips) as GameObject;
    	gEvaluateClone.GetComponent<ZkEvaluate>().Grade = gScene.EvaluateScore(time);
   		Destroy(gEvaluateClone,1f);
   		Invoke("TipsOver",1f);
  	 }
  
  	public void TipsOver()
  	{
    	if(Slider != null)
    	{
      		Destroy(Slider.gameObject);
    	}
    	// OnFinished starts the next item only after the hand has slid back out.
    	Move(Hand, HandPoint.position, HandOutPoint.position, OnFinished);
  	}
	#endregion

  	/// <summary>
  	/// Each call starts a 0.6 s position tween and keeps it in com. That is how OnFinished and
  	/// ReleasePrefabs later find the callback to remove.
  	/// </summary>
  	void Move(GameObject obj, Vector3 from, Vector3 to, EventDelegate.Callback callback)
  	{
    	com = UITweener.Begin<TweenPosition>(obj, 0.6f);
    	com.from =from;
    	com.to =to;
    	EventDelegate.Add(com.onFinished, callback);
  	}
	
	void OnFinished()
  	{
		if(com != null)
		{
			// Unregisters itself before CreateCut adds new callbacks to the hand's tween, so it is
			// not called again when a later hand tween finishes.
			EventDelegate.Remove(com.onFinished,OnFinished);
		}
    	CreateCut();
  	}	
	
	void OnCreateFinished()
	{
   		if(gUIButton != null)
   		{
      		gUIButton.enabled=true;
   		}
	}
	
	private TweenPosition com;

	private void PlayCutAnimation()
	{
		// Sound and animation play only when a knife animator was found and the animation name is
		// not empty.
		if(knifeAnim != null && AnimationName != null && !(string.Empty).Equals(AnimationName))
		{
			if(PrefsUtils.IsPlayAudio()){
				gAudioManager.PlaySFX(gCutAudio);
			}
			knifeAnim.Play(AnimationName);
		}
	}
}

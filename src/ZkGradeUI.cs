/*
 * Counts a score label up from 0 to Score in 100 equal steps on a repeating timer started in
 * Start. It sends restart and main-menu requests to ZkDc. Score must be set before Start, because
 * the step size is computed only once.
 */
using UnityEngine;

public class ZkGradeUI : MonoBehaviour
{
	public UILabel gLableScore;
	
	public UIPanel gGameOver;
	
	private ZkDc gDc;
	
	private float gCurScore;
	private float gPerScore;
	
	private int gState=0;	
	//1,解析状态.2.P2.3.文章
	private int gScore=10;

	public int State {
		get {
			return gState;
		}
		set {
			gState = value;
		}
	}
	
	public int Score {	
		set {
			gScore = value;
		}
	}

	void Start ()
	{
	
		//将计算出来的解析结果数据显示到得分
		
		gDc = ZkDc.Instance ();		
	
		// A Score of 250 gives 2.5 per tick; at 0.02 s a tick, the label reaches 250 after 100
		// ticks, about 2 seconds.
		gPerScore = gScore / 100f;
	
		InvokeRepeating ("ZkGradeUIScore", 0.1f, 0.02f);
	}
	
	public void ShowButtons (bool flag)
	{
		gGameOver.gameObject.SetActive (flag);
	}
	
	void ZkGradeUIScore ()
	{
	
		gCurScore += gPerScore;
	
		if (gCurScore > 9999) {
	
			gCurScore = 9999;
	
		}
	
		// Clamping to gScore before cancelling keeps the last step from overshooting the target.
		if (gCurScore >= gScore) {
	
			gCurScore = gScore;
	
			CancelInvoke ("ZkGradeUIScore");
		}		
	
		gLableScore.text = string.Empty + (int)gCurScore;
	}	
	
	void Update ()
	{
		
	
	}
	
	void ZkGameResume ()
	{
		Debug.Log ("State:    " + gState);
		
		// States 3 and 2 restart through ZkDc, and state 1 or any other does nothing.
		if (gState == 3) {
	
			gDc.Aticle3StartGameHandler ();	
			//文章3重新開始
	
		} else if (gState == 2) {
	
			gDc.ZkP2StartGame ();				
			//文章重新開始
	
		} else if (gState == 1) {
			
			//解析
							
	
		}
	
		
	}
	
	void ZkBack2MainMenu ()
	{
		
		gDc.ZkBack2MainMenu ();
			
	
	}
}

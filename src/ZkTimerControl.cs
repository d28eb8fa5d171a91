using UnityEngine;
using System.Collections;

/// <summary>
/// Counts down from 25 s in 0.1 s steps and, at zero, stops ball creation and starts game over.
/// </summary>
public class ZkTimerControl : MonoBehaviour {
	
	public GameObject timeText;
	
	public bool isTimerOver;
	public static bool timeStart;
	public static float timeLeft=25;
	private float lastTickTime;
	
	ZkLv1GameControl gZkgc;
	
	// Use this for initialization
	void Start () {
		lastTickTime=Time.time;
		
		gZkgc=ZkLv1GameControl.Instance();

	}
	
	// Update is called once per frame
	void Update () {
		// The label stops updating once the timer is over, so the last shown value stays on
		// screen.
		if(!isTimerOver)
		{
			CountDown();
			timeText.GetComponent<TextMesh>().text=timeLeft.ToString("0.0");
		}
		
		// The game-over run starts once, on the frame the countdown reaches zero.
		if(timeLeft<=0 && !isTimerOver)
		{
			isTimerOver=true;
			StartCoroutine(TimeOver());
		}
	}
	

	
	IEnumerator TimeOver(){


		if(isTimerOver)
		{
			ZkCreateBall.isCreateBall=false;
			ZkScoreControl.isGameOver=true;
			yield return new WaitForSeconds(0.5f);
			//显示分数
			StartCoroutine(gZkgc.gameOver());
			
		}
	}
	
	void CountDown(){
		// Takes 0.1 s off at most once per frame, so a slow frame rate makes the countdown run
		// slower than real time.
		if (timeStart&&lastTickTime+0.1f<=Time.time) {
			timeLeft-=0.1f;
			lastTickTime=Time.time;
		}
	}
}

/*
 * On start, gives the failed-score animation the current scene's index, its stored goal score and
 * the score just earned. It then opens the coin dialog after half a second when coins are zero.
 */
using UnityEngine;

public class FailedLogic : MonoBehaviour {
	
	public GameObject gFailedAnim;
	
	
	public GameObject gUnEnoughCoinDialog;
	
	private GameObject gFailedPrefab;
	
	void Start () {
		
		ZkMainFailedScore failedAnim = gFailedAnim.GetComponent<ZkMainFailedScore>();
		failedAnim.State = SceneGlobal.CurScene.Index;
		
		failedAnim.GoalScore = DbData.GetDbGoalScore(failedAnim.State);
		
		failedAnim.GetScore = SceneGlobal.CurScene.OwnScore;
		
		if( StoreLogic.ServiceFindCoin() == 0f )
		{
			Invoke("ShowCoinDialog", 0.5f);
		}
	}
	
	void ShowCoinDialog()
	{
		Instantiate( gUnEnoughCoinDialog );
	}
}

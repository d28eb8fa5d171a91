/*
 * Drives the fail-score screen. Start copies GetScore and GoalScore into their labels and plays
 * the fail sound when audio is on, so both values must be set before Start. FailRestart pays one
 * coin through StoreLogic.Replay. On success it shows the coin tip for a second and then asks
 * MenuButtonDispatcher to restart; otherwise it opens the not-enough-coins dialog.
 */
using System;
using UnityEngine;

public class ZkMainFailedScore : MonoBehaviour 
{
    public UILabel gGetScoreText;
    public UILabel gGoalScoreText;
    public AudioClip gScoreFailedClip;

    private int gState = 0;
    public int State
    {
        get { return this.gState; }
        set { this.gState = value; }
    }

    private float gGoalScore;
    public float GoalScore
    {
        get { return this.gGoalScore; }
        set { this.gGoalScore = value; }
    }

    private float gGetScore;
    public float GetScore
    {
        get { return this.gGetScore; }
        set { this.gGetScore = value; }
    }

    private AudioManager gAudioManager;
    private MenuButtonDispatcher gMenuButtonDispatcher;
    private GameObject gCoinDecide1;

	// Use this for initialization
	void Start () {
        gAudioManager = AudioManager.Instance;
        gMenuButtonDispatcher = MenuButtonDispatcher.Instance();
        gCoinDecide1 = Resources.Load("Prefab/Common/CoinFailTips") as GameObject;
        gGetScoreText.text = GetScore.ToString();
        gGoalScoreText.text = GoalScore.ToString();
        if(PrefsUtils.IsPlayAudio()) {
            gAudioManager.PlaySFX(gScoreFailedClip, 0.0f);
        }
	}

    /// <summary>
    /// Blocks repeat taps while a paid restart is pending; it is re-armed only after a failed
    /// payment, so the player can try again.
    /// </summary>
    private bool flag = true;
    public void FailRestart()
    {
        if (flag)
        {
            flag = false;
            String strs = StoreLogic.Replay();
            if ("购买成功".Equals(strs))
            {
                GameObject coinClone = Instantiate(gCoinDecide1) as GameObject;
                Destroy(coinClone, 1.0f);
                Invoke("RestartGame", 1.0f);
            }
            else
            {
                Debug.Log("playAgain FAILED");
                Instantiate(Resources.Load("Prefab/Dialog/UnEnoughCoinDialog"));
                flag = true;
            } 
        }
    }
	
    void RestartGame()
    {
        gMenuButtonDispatcher.OnRestartClicked();
    }


}

/*
 * Runs a timed door game. Start resets the shared statics, wires MzbxsDispatcher callbacks and,
 * after the ready animation, opens the doors. Each finished opening makes the doors clickable for
 * delayTime seconds, which shrinks by 0.1 s per round, and then closes them. Each finished closing
 * starts the next round until times reaches 0. After the last round, UILogic.score is recorded and
 * the Grade scene loads, unless GameLose has already shown the fail overlay and scheduled
 * FailTips.
 */
using UnityEngine;
using System.Collections;
using System;

public class MzbxsLogic : MonoBehaviour
{
    public GameObject gMz;
    public GameObject gDoors;
    public GameObject gReadyGo;
    public GameObject gUI;
    public GameObject gOut;

    private GameObject gMzClone;
    private GameObject gReadyGoClone;
    private GameObject gDoorsClone;
    private GameObject gUIClone;
    private DoorsGameLogic gDoorGameLogic;
    private GameObject gOutClone;

    private static MzbxsDispatcher gMzbxsDispatcher;
    private SceneEntity gScene;
    private int maxScore;

    /// <summary>
    /// Static values keep their contents across scene loads, so Start resets times and delayTime
    /// for every game.
    /// </summary>
    public static int times = 7;
    public static float delayTime = 2f;
    public  static bool gIsClickable;

    #region init
    void Start()
    {
        times = 7;
        delayTime = 2f;
        gIsClickable = false;
        UILogic.score = 0;
        gScene = SceneGlobal.CurScene;

        gMzbxsDispatcher = MzbxsDispatcher.Instance();
        gMzbxsDispatcher.OnDoorOpenFinished = OnOpenDoorsFinished;
        gMzbxsDispatcher.OnDoorCloseFinished = OnCloseDoorsFinished;
        gMzbxsDispatcher.OnGameLose = GameLose;

        gReadyGoClone = Instantiate(gReadyGo) as GameObject;
        Destroy(gReadyGoClone, delayTime + 0.5f);

        Instantiate(Resources.Load("Prefab/Common/RestartRoot"));

        gUIClone = Instantiate(gUI) as GameObject;
        gDoorsClone = Instantiate(gDoors) as GameObject;
        gDoorGameLogic = gDoorsClone.GetComponent<DoorsGameLogic>();

        // Uses the same delay as the ready animation's lifetime, so the first round starts as that
        // clone is destroyed.
        Invoke("StartGame", delayTime + 0.5f);
    }

    #endregion init

    private void StartGame()//控制游戏开始
    {
        if (!isGameLose)
        {

            DoorsGameLogic.OpenDoors();

            if (gMzClone != null)
            {
                Destroy(gMzClone);
            }

            gMzClone = Instantiate(gMz) as GameObject;
        }
    }

    private void OnOpenDoorsFinished()
    {
        gIsClickable = true;
        // Example: the first opening leaves delayTime 1.9 and times 6; the seventh leaves 1.3 and
        // times 0, so that round's closing ends the game.
        delayTime -= 0.1f;
        times--;
        Invoke("GameTime", delayTime);
    }

    private void GameTime()
    {
        gIsClickable = false;
        DoorsGameLogic.CloseDoors();
        Debug.Log("Times:  " + times);
    }

    private void InitGame()
    {
        DoorsGameLogic.CloseDoors();
    }

    private void OnCloseDoorsFinished()
    {
        if (times>0)
        {
            Invoke("StartGame", 1f);
        }else if (!isGameLose)
        {
            //判断最高分
            maxScore = gScene.HighScore;
            Debug.Log("maxscore" + maxScore + " goal:" + gScene.GoalScore + " grade:" + gScene.HighGrade);
            // maxScore is captured before HighScore can change. PlayScene reads the stored high
            // grade, so it runs before SaveToDB is given the new one.
            gScene.OwnScore = UILogic.score;
            StoreLogic.PlayScene(gScene.Index, gScene.OwnScore, gScene.EvaluateGrade(gScene.OwnScore));
            if (maxScore<UILogic.score)//判断得分记录
            {
                gScene.HighScore = UILogic.score;
                GameGrade.isNewRecode = true;
                DbData.SaveToDB(gScene.Index, gScene.HighScore, gScene.OwnScore, gScene.EvaluateGrade(gScene.HighScore));
            }
            Grade();
        }
    }

    private IEnumerator LoadGrade()
    {
        async = Application.LoadLevelAsync("Grade");
        yield return async;
    }
    void Grade()
    {
        StartCoroutine(LoadGrade());
    }

    private bool isGameLose;
    void GameLose()
    {
        // isGameLose makes both StartGame and the result recording do nothing, so a lost game
        // never reaches the Grade scene.
        isGameLose = true;
        gIsClickable = false;
        gOutClone = Instantiate(gOut) as GameObject;
        Invoke("FailedTips", 2.5f);
    }
    void FailedTips()
    {
        Application.LoadLevel("FailTips");
    }
    private AsyncOperation async;
    
}

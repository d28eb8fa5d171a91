/*
 * Runs one round of the Lzxxdn game. Start shows the Ready Go prefab for 2.4s, with isGameOver
 * held true so LzxxdnHit ignores clicks. GameStart then resets speed, spawn interval and hp,
 * subscribes Score and GameOver to the dispatcher, and builds the score UI. Each Score call adds
 * points, animates the label and, while the game runs, raises difficulty from elapsed time. HpNum
 * counts misses, and the third one schedules GameOver, which records the result and loads the
 * Grade level asynchronously. speed, spawnTime and isGameOver are public statics, shared by every
 * instance and readable by other scripts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏逻辑管理（车速，分数，生命）
/// </summary>
public class LzxxdnGameLogic : MonoBehaviour {
    public GameObject gReadyGo;             //Ready Go对象
    public GameObject gLzxxdnUI;            //游戏UI
    public GameObject gCrossEnemy;          //错误的敌人
    public AudioClip gWarning;              //警告音效
    private GameObject gLzxxdnUIClone;      //游戏UI克隆对象

    private GameObject gReadyGoClone;       //ReadyGo克隆对象
    private GameObject gCrossEnemyClone1;   //错误的敌人克隆对象1（第一个箭头）
    private GameObject gCrossEnemyClone2;   //错误的敌人克隆对象2（第二个箭头）
    private GameObject gCrossEnemyClone3;   //错误的敌人克隆对象3（第三个箭头）
    private UILabel gScoreLable;            //显示得分的Label
    private TweenScale gScale;              //得分动画

    private LzxxdnDispatcher gLzxxdnDispatcher; //游戏事件调度器
    private SceneEntity gScene;             //场景实体类
    private AudioManager gAudioManager;     //音乐管理器

    private int score;                      //得分
    private float time;                     //开始游戏时间变量
    private int hp;                         //生命值

    public static float speed;
    public static float spawnTime = 0;      //车辆的生成器的间隔时间
    public static bool isGameOver;
    private AsyncOperation async = null;

    private void Start() {
        ReadyGo();
    }
    /// <summary>
    /// 进入游戏
    /// </summary>
    private void ReadyGo() {
        // Set true before the countdown so no input counts during the 2.4s Ready Go animation.
        // GameStart clears it.
        isGameOver = true;
        gReadyGoClone = Instantiate(gReadyGo) as GameObject;
        Destroy(gReadyGoClone, 2.4f);
        Invoke("GameStart", 2.4f);
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    private void GameStart() {
        // Elapsed-time difficulty in SpeedControl is measured from this moment, not from scene
        // load.
        time = Time.time;
        speed = 2f;                             //车辆的运动速度
        spawnTime = 1f;
        hp = 4;                                 //生命数为4
        isGameOver = false;
        gLzxxdnDispatcher = LzxxdnDispatcher.Instance();
        gAudioManager = AudioManager.Instance;
        gScene = SceneGlobal.CurScene;
        gLzxxdnDispatcher.GetScore = Score;      //监听Score事件，记录分数
        gLzxxdnDispatcher.GameOver = GameOver;   //监听GameOver事件，游戏结束
        Instantiate(Resources.Load("Prefab/Common/RestartRoot"));

        // 创建Clone对象，初始化数据
        gLzxxdnUIClone = Instantiate(gLzxxdnUI) as GameObject;
        //访问显示分数Label对象，并缓存下来
        gScoreLable = gLzxxdnUIClone.transform.FindChild("Camera").FindChild("ScoreAnchor").FindChild("Panel").FindChild("score").GetComponent<UILabel>();
        // Score starts at zero only after the countdown. A Score call before GameStart would hit
        // the unassigned label.
        score = 0;
    }
    /// <summary>
    /// 减少生命值
    /// </summary>
    public void HpNum() {
        // hp starts at 4, so the three branches below fire on the first, second and third loss.
        // Only the second swaps the cross sprite. The third also ends the game.
        hp--;
        System.GC.Collect();
        if (hp == 3) {
            //播放报警音乐
            if (PrefsUtils.IsPlayAudio()) {
                gAudioManager.PlaySFX(gWarning, 0f);
            }
            //生成显示错误的箭头
            gCrossEnemyClone1 = Instantiate(gCrossEnemy) as GameObject;
        }
        if (hp == 2) {
            //播放报警音乐
            if (PrefsUtils.IsPlayAudio()) {
                gAudioManager.PlaySFX(gWarning, 0f);
            }
            //生成显示错误的箭头
            gCrossEnemyClone2 = Instantiate(gCrossEnemy) as GameObject;
            gCrossEnemyClone2.GetComponent<tk2dSprite>().SetSprite("lzxxdnm_sprite_alien_2");
        }
        if (hp == 1) {
            //播放报警音乐
            if (PrefsUtils.IsPlayAudio()) {
                gAudioManager.PlaySFX(gWarning, 0f);
            }
            //生成显示错误的箭头
            gCrossEnemyClone3 = Instantiate(gCrossEnemy) as GameObject;
            // Setting isGameOver at once stops input and difficulty changes. The scene switch
            // itself waits 1s through Invoke.
            isGameOver = true;
            Invoke("GameOver", 1f);
        }
    }
    /// <summary>
    /// 游戏得分接口
    /// </summary>
    /// <param name="getScore">得分</param>
    private void Score(int getScore) {
        if (!isGameOver) {
            // Difficulty changes only when points are scored, not on a timer.
            SpeedControl();         //控制车辆运动速度
        }
        score += getScore;          //累加得分
        gScoreLable.text = score.ToString();    //转换得分以字符串形式保存
        //得分动画
        gScale = UITweener.Begin<TweenScale>(gScoreLable.gameObject, 0.15f);
        gScale.from = Vector3.one * 1.5f;
        gScale.to = Vector3.one * 1f;
    }
    /// <summary>
    /// 游戏难度动态调整
    /// </summary>
    private void SpeedControl() {
        // The checks are not exclusive, and each later match overwrites the earlier one. At 12s
        // elapsed the first two match, so speed is 2–4 and spawnTime is 0.65. At 25s, speed is 3–5
        // and spawnTime stays 0.5 from the 15s branch.
        if ((Time.time - time) > 5f) {
            speed = Random.Range(2f, 3f);
            spawnTime = 0.8f;
        }
        if ((Time.time - time) > 10f) {
            speed = Random.Range(2f, 4f);
            spawnTime = 0.65f;
        }
        if ((Time.time - time) > 15f) {
            speed = Random.Range(2f, 5f);
            spawnTime = 0.5f;
        }
        if ((Time.time - time) > 20f) {
            speed = Random.Range(3f, 5f);
        }
        if ((Time.time - time) > 30f) {
            speed = Random.Range(4f, 6f);
        }
        if ((Time.time - time) > 40f) {
            speed = Random.Range(5f, 7f);
        }
    }
    private void GameOver() {
        // The plain score is always reported to the store. The database write happens only on a
        // new high score, and uses the high score's grade.
        gScene.OwnScore = score;
        StoreLogic.PlayScene(gScene.Index, gScene.OwnScore, gScene.EvaluateGrade(gScene.OwnScore));
        if (score > gScene.HighScore) {
            gScene.HighScore = score;
            GameGrade.isNewRecode = true;
            DbData.SaveToDB(gScene.Index, gScene.HighScore, gScene.OwnScore, gScene.EvaluateGrade(gScene.HighScore));
        }
        Grade();
    }

    IEnumerator LoadGrade() {
        async = Application.LoadLevelAsync("Grade");
        // Yielding the AsyncOperation keeps the coroutine alive until the Grade level finishes
        // loading.
        yield return async;
    }

    void Grade() {
        StartCoroutine(LoadGrade());
    }

}

/*
 * Keeps the shared ball score. addScore raises it and sets a flag, and on the next Update
 * ShowScore writes the padded value to the label and shrinks it from 1.5 to normal size over 0.1
 * s. Instance finds the scene's ZkScoreControl once and caches it.
 */
using UnityEngine;

public class ZkScoreControl : MonoBehaviour {
	public delegate void EnemyDelegate(bool isDead);

    private EnemyDelegate gEnemyHandler;
	private static ZkScoreControl gUIInstance = null;

	public UILabel scoreText;
	
	/// <summary>
	/// Static, so it is read across scripts by ZkLv1GameControl and reset by its GameRestart.
	/// </summary>
	public static int ballScore=0;
	
	private bool isGetScore;
	public static bool isGameOver;
	
	private TweenScale com;
	/**
     * 获取本类静态实例
     */
	public static ZkScoreControl Instance()
    {
        if (gUIInstance == null)
        {
            gUIInstance = (ZkScoreControl)FindObjectOfType(typeof(ZkScoreControl));
        }

        return gUIInstance;
    }

    /// <summary>
    /// 敌人死亡委托
    /// </summary>
    public EnemyDelegate EnemyHandler
    {
        get
        {
            return gEnemyHandler;
        }
        set
        {
            gEnemyHandler = value;
        }
    }

    public void addScore(int s){
		isGetScore=true;
		ballScore+=s;
	}
	
	private void ShowScore(){
		// The score is padded to three digits: 7 shows "007", 42 shows "042" and 150 shows "150".
		if(ballScore<=9){
			scoreText.text="00"+ballScore;
		}
		if(ballScore>=10&&ballScore<=99){
			scoreText.text="0"+ballScore;
		}
		if(ballScore>=100&&ballScore<=999){
			scoreText.text=""+ballScore;
		}
		if(ballScore>=1000&&ballScore<=9999){
			scoreText.text=""+ballScore;
		}
		com = UITweener.Begin<TweenScale>(scoreText.gameObject, 0.1f);
        com.from = Vector3.one * 1.5f;
        com.to = Vector3.one * 1f;
		
		
		// The flag is cleared here, so several addScore calls within one frame cause one refresh
		// showing their sum.
		isGetScore=false;
	}
	
	private void GameOver(){
		// Grows the label from normal size to twice its size over 0.2 s once the static isGameOver
		// is set.
		if(isGameOver){
			com = UITweener.Begin<TweenScale>(scoreText.gameObject, 0.2f);
       		com.from = Vector3.one * 1f;
        	com.to = Vector3.one * 2f;
		}
	}
	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		if(isGetScore){
			ShowScore();
		}
	}

}

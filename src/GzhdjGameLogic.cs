/*
 * Runs a pouring mini-game. After a 2.4-second ready animation, each pour slides the bottle in,
 * and about 1.1 s later the wine level starts rising in random steps until the left mouse button
 * stops it. The level decides the reaction: exactly 0 or above 1.0 angers the drinker and leads to
 * the fail-tips scene, under 0.5 scores nothing, 0.5 up to 0.95 adds 100, and 0.95 to 1.0 adds
 * 300. A drinking animation follows, then Press opens the next pour. Once maxProgress drops below
 * 0, GameOver saves the result and loads Grade.
 */
using UnityEngine;
using System.Collections;

public class GzhdjGameLogic : MonoBehaviour {
	public GameObject gCup;
	public GameObject gWineOver;
	public GameObject gWineFull;
	public GameObject gZuiHan;
	public GameObject gUI;
	public GameObject gDaojiu;
	public GameObject gReadyGo;
	public GameObject gOut;

	public AudioClip gDaoJiuClip;
	public AudioClip gHeJiuClip;
	
	private GameObject gCupClone;
	private GameObject gZuiHanClone;
	private GameObject gUIClone;
	private GameObject gWine;
	private GameObject gReadyGoClone;
	private GameObject gDaojiuClone;
	private GameObject gOutClone;

	/// <summary>
	/// Running total shown on the score label; only Smile and Happy add to it.
	/// </summary>
	private int score;

	/// <summary>
	/// Number of pours in a round; Daojiu spends one each, and when the pour after the last one
	/// starts (below 0) Update calls GameOver.
	/// </summary>
	private int maxProgress = 9;
	
	/// <summary>
	/// True while a pour is running. GameStart and Press set it; DaojiuOver and the overflow and
	/// lose paths clear it.
	/// </summary>
	private bool isPress;
	/// <summary>
	/// Cleared on the first overflow, so the overflow reaction in Update runs once per scene.
	/// </summary>
	private bool isAngry = true;
	/// <summary>
	/// Lets wineUp start the pouring loop sound once per pour; Press re-arms it.
	/// </summary>
	private bool isWineClip = true;
	/// <summary>
	/// Lets Daojiu start the bottle-in tween once per pour even though Update calls it every frame;
	/// DaojiuOver re-arms it.
	/// </summary>
	private bool isDaojiu = true;
	private bool isGameLose = true;
	
	/// <summary>
	/// Current wine level, copied into the cup's progress bar; 1.0 is full and anything above
	/// counts as overflow.
	/// </summary>
	private float wineH;
	private float speed;
	/// <summary>
	/// Time of the last random step pick; wineUp picks a new step once 0.2 s has passed.
	/// </summary>
	private float changeTime;

	private TweenPosition gPosition;
	private TweenRotation gRotation;
	
	private SceneEntity gScene;
	private AudioManager gAudioManager;
	
	private GameObject head;
	private GameObject rightHand;
    private GameObject rightHandNormal;
    private GameObject leftHand;
    private GameObject leftHandNormal;
    private GameObject drink;

	private AsyncOperation async;
	
	void Start () {
		
		gScene = SceneGlobal.CurScene;
		gAudioManager = AudioManager.Instance;
		
		maxProgress = 9;

		Instantiate(Resources.Load("Prefab/Common/RestartRoot"));

        gCupClone = Instantiate(gCup) as GameObject;

        gZuiHanClone = Instantiate(gZuiHan) as GameObject;
		gUIClone = Instantiate(gUI) as GameObject;
		gDaojiuClone = Instantiate(gDaojiu) as GameObject;
		
        // FindChild only looks at direct children, so the wine object must sit directly under the
        // cup.
        gWine = gCupClone.transform.FindChild("wine").gameObject;
		InitLimbs();
		this.ReadyGo();
		
	}
	
	void ReadyGo(){
		gReadyGoClone = Instantiate(gReadyGo) as GameObject;
		// The ready object disappears and pouring is enabled at the same 2.4 s mark.
		Destroy(gReadyGoClone,2.4f);
		Invoke("GameStart",2.4f);
	}
	
	void GameStart(){
		isPress = true;	
	}
	
	void Update () {
		if(maxProgress < 0){
			GameOver();
		}
		if(isPress)
		{
			Daojiu();
			// A new Invoke is queued every frame while pouring, so wineUp runs about once per
			// frame starting 1.1 s after the pour began, until DaojiuOver's CancelInvoke drops all
			// pending calls.
			Invoke("wineUp",1.1f);
			
			// Pressing ends the pour and rates wineH. For example, a press at 0.7 falls in the 0.5
			// to 0.95 band, so Smile adds 100.
			if (Input.GetMouseButton(0)){
				DaojiuOver();
				Debug.Log("wineH:"+wineH);
				if(PrefsUtils.IsPlayAudio()){
				gAudioManager.StopBGM2();
				}
				
				gZuiHanClone.transform.FindChild("Drink").gameObject.SetActive(true);
				
				// A level of exactly 0, as when the press comes before wineUp first runs, counts
				// as a loss through Angry.
				if(wineH == 0){
					Angry();
					
				}
				// The range is inclusive up to 1.0; levels above 1.0 go to the overflow check
				// below instead.
				if(wineH >= 0.95f && wineH <= 1.0f){
					Happy();	
				}
				
				if(wineH >= 0.5f && wineH <0.95f){
					Smile();

				}
				
				if(wineH < 0.5f && wineH > 0.0f){
					UnHappy();
				}
				
				gUIClone.transform.FindChild("Camera").FindChild("ScoreAnchor").FindChild("Panel").FindChild("ScoreLabel").GetComponent<UILabel>().text = score.ToString();
			}
		}
		// Overflow can only come from wineUp raising the level past 1.0 before any press. It
		// angers the drinker, shows the spill and stops pouring.
		if(wineH > 1.0f && isAngry)
		{
			Angry();
			gWineOver.SetActive(true);
			if(PrefsUtils.IsPlayAudio()){
			gAudioManager.StopBGM2();
			}
			isAngry = false;
			isPress = false;
		}
		
		// The full marker appears at 0.95, the same as Happy's lower bound; DrinkAnim hides it
		// again.
		if(gCupClone.GetComponent<tk2dUIProgressBar>().Value >= 0.95f){
			gWineFull.SetActive(true);
		}
	}
	
	/// <summary>
	/// Adds a random step of 0 to 0.01 per call. With a mean step of 0.005 at 60 frames per second,
	/// the level gains about 0.3 per second and reaches 1.0 in roughly 3.3 s.
	/// </summary>
	void wineUp(){
		if(PrefsUtils.IsPlayAudio()&& isWineClip){
			gAudioManager.PlayBGM2(gDaoJiuClip,true,1.0f);
			isWineClip = false;
		}
		if(Time.time - changeTime > 0.2f){
			gWine.SetActive(true);
			speed = UnityEngine.Random.Range(0.0f,0.01f);
			changeTime = Time.time;
		}
		wineH += speed;
		gCupClone.GetComponent<tk2dUIProgressBar>().Value = wineH;
	}

	/// <summary>
	/// Any angry outcome calls GameLosed 2 s later, after the right-hand animation and its 1.5 s
	/// reset.
	/// </summary>
	void Angry()
	{
			Debug.Log("11");
			//init angry gameobject
			head.GetComponent<tk2dSprite>().SetSprite("gzhdj_anim_face2");
            rightHandNormal.SetActive(false);
            rightHand.SetActive(true);
            rightHand.GetComponent<tk2dSpriteAnimator>().Play();
            StartCoroutine(ZuiHanSetActive(rightHand, false, 1.5f));
            StartCoroutine(ZuiHanSetActive(rightHandNormal, true, 1.5f));
            Invoke("GameLosed", 2f);
	}
	
	void UnHappy(){
		
		//init unhappy gameobject
		head.GetComponent<tk2dSprite>().SetSprite("gzhdj_anim_face5");
		DrinkAnim(1.0f);
	}
	
	void Smile(){
		
		//init smile gameobject
		head.GetComponent<tk2dSprite>().SetSprite("gzhdj_anim_face4");
		DrinkAnim(1.0f);
		score += 100;
	}
	
	void Happy() {
		
		//init happy gameobject
		head.GetComponent<tk2dSprite>().SetSprite("gzhdj_anim_face3");
		rightHandNormal.SetActive(false);
        leftHandNormal.SetActive(false);
        leftHand.SetActive(true);
        rightHand.SetActive(true);
        rightHand.GetComponent<tk2dSpriteAnimator>().Play();
        leftHand.GetComponent<tk2dSpriteAnimator>().Play();
        StartCoroutine(ZuiHanSetActive(rightHand, false, 1.5f));
        StartCoroutine(ZuiHanSetActive(leftHand, false, 1.5f));
        StartCoroutine(ZuiHanSetActive(rightHandNormal, true, 1.5f));
        DrinkAnim(1.5f);
		score += 300;
	}
    
    /// <summary>
    /// Plays the drinking animation and prepares the next pour.
    /// </summary>
	void DrinkAnim(float time)
    {
        // DaojiuOver runs first because its CancelInvoke would otherwise drop the Invoke calls
        // scheduled below. For time t: at t the drink shows and the left hand hides; at t+0.5 the
        // cup is emptied and hidden; at t+0.8 the head starts moving; at t+2.5 the cup returns and
        // the head stops; at t+3.0 Press re-enables pouring. With t = 1.0, the next pour starts 4
        // s after the press.
        DaojiuOver();
        StartCoroutine(ZuiHanSetActive(leftHandNormal, false, time));
        Invoke("CupClean", time + 0.5f);
        StartCoroutine(ZuiHanSetActive(gCupClone, false, time + 0.5f));
        StartCoroutine(ZuiHanSetActive(gWineFull, false, time + 0.5f));
        StartCoroutine(ZuiHanSetActive(drink, true, time));
        Invoke("DrinkHeadMove", time + 0.8f);
		drink.GetComponent<tk2dSpriteAnimator>().Play();	
        StartCoroutine(ZuiHanSetActive(gCupClone, true, time + 2.5f));
        StartCoroutine(ZuiHanSetActive(drink, false, time + 3.0f));
        StartCoroutine(ZuiHanSetActive(leftHandNormal, true, time + 3.0f));
        Invoke("DrinkHeadStop", time + 2.5f);
        Invoke("Press", time + 3.0f);
    }
	
    /// <summary>
    /// Several of these can target the same object with different delays; the last one to finish
    /// wins.
    /// </summary>
    IEnumerator ZuiHanSetActive(GameObject spriteObject, bool flag, float time)
    {
        yield return new WaitForSeconds(time);
        spriteObject.SetActive(flag);
    }

    void DrinkHeadMove()
    {
		if(PrefsUtils.IsPlayAudio()){
        	gAudioManager.PlayBGM2(gHeJiuClip,true,1.0f);
		}
        head.GetComponent<TweenPosition>().enabled = true;
    }

    void DrinkHeadStop()
    {
		if(PrefsUtils.IsPlayAudio()){
        	gAudioManager.StopBGM2();
		}
        head.GetComponent<TweenPosition>().enabled = false;
        // Disabling the tween leaves the head where it stopped, so it is put back at its rest
        // position here.
        head.transform.localPosition = new Vector3(0.0f,-0.06f,0.0f);
    }
    /// <summary>
    /// Inits the limbs.
    /// </summary>
    void InitLimbs()
    {
        // These paths must match the drinker prefab's hierarchy; a missing child makes FindChild
        // return null, and then .gameObject throws.
        head = gZuiHanClone.transform.FindChild("Head").FindChild("head").gameObject;
        rightHand = gZuiHanClone.transform.FindChild("RightHand").FindChild("rightHandAngry").gameObject;
        rightHandNormal = gZuiHanClone.transform.FindChild("RightHand").FindChild("rightHandNormal").gameObject;
        leftHand = gZuiHanClone.transform.FindChild("LeftHand").FindChild("leftHandAngry").gameObject;
        leftHandNormal = gZuiHanClone.transform.FindChild("LeftHand").FindChild("leftHandNormal").gameObject;
        drink = gZuiHanClone.transform.FindChild("Drink").FindChild("drink").gameObject;

    }
    
    /// <summary>
    /// Empties the cup and resets the face.
    /// </summary>
    void CupClean()
    {
		head.GetComponent<tk2dSprite>().SetSprite("gzhdj_anim_face1");
   		// The bar and wineH are reset together so that the bar keeps showing wineH.
   		gCupClone.GetComponent<tk2dUIProgressBar>().Value = 0f;
         wineH = 0f;
         gWineOver.SetActive(false);
    }
    /// <summary>
    /// Allows the next pour.
    /// </summary>
	void Press(){
		isPress = true;
		isWineClip = true;
	}
	
	void Daojiu(){
		if(isDaojiu)
		{
			maxProgress--;
			
			// The bottle slides from x 5.56 to 2.2 over 0.8 s, then its z rotation goes from -20
			// to 0 over 0.3 s, starting as the slide ends.
			gPosition = UITweener.Begin<TweenPosition>(gDaojiuClone,0.8f);
			gRotation = UITweener.Begin<TweenRotation>(gDaojiuClone,0.3f);
			
			gPosition.from = new Vector3(5.56f,-1.23f,-6.5f);
			gPosition.to = new Vector3(2.2f,-1.23f,-6.5f);
			gPosition.delay = 0.0f ;
			
			gRotation.from = new Vector3(0.0f,0.0f,-20f);
			gRotation.to = new Vector3(0.0f,0.0f,0.0f);
			gRotation.delay = 0.8f;
			
			isDaojiu = false;
		}
		
	}
	
	/// <summary>
	/// Reverses the pour: the stream hides, the bottle rotates back to -20 at once and slides out
	/// to 5.56 after 0.3 s. Every pending Invoke on this component is then cancelled, including the
	/// queued wineUp calls.
	/// </summary>
	void DaojiuOver(){
		gWine.SetActive(false);
		gPosition = UITweener.Begin<TweenPosition>(gDaojiuClone,0.8f);
        gRotation = UITweener.Begin<TweenRotation>(gDaojiuClone, 0.3f);
		gPosition.from = new Vector3(gDaojiuClone.transform.localPosition.x,-1.23f, -6.5f);
		gPosition.to = new Vector3(5.56f,-1.23f, -6.5f);
		gPosition.delay = 0.3f;
		gRotation.from = new Vector3(0f,0f,0f);
		gRotation.to = new Vector3(0f,0f,-20f);
		gRotation.delay = 0.0f;
	
		
		isDaojiu = true;
		isPress = false;
		CancelInvoke();
	}
	
	/// <summary>
	/// Only a score above the stored high score is written to the database and flags a new record.
	/// </summary>
	void GameOver(){
		gScene.OwnScore = score;
		StoreLogic.PlayScene( gScene.Index, gScene.OwnScore, gScene.EvaluateGrade( gScene.OwnScore ) );
		
		if(gScene.HighScore < score){
			gScene.HighScore = score;
			GameGrade.isNewRecode = true;
			DbData.SaveToDB(gScene.Index, gScene.HighScore, gScene.OwnScore, gScene.EvaluateGrade( gScene.HighScore ));
		}
		
		Application.LoadLevel("Grade");
		
	}
	
	IEnumerator LoadGrade(){
		async = Application.LoadLevelAsync ("Grade");
		yield return async;
	}
	
	IEnumerator LoadFailTips(){
		async = Application.LoadLevelAsync("FailTips");
		yield return async;
	}
	
	void Grade(){
		
		StartCoroutine(LoadGrade());
	}
	
	void GameLosed(){
		// The flag keeps repeated angry events from spawning another out prefab or scheduling
		// another load of the fail-tips scene.
		if(isGameLose){
			isPress = false;
			gOutClone = Instantiate(gOut) as GameObject;
			
			Invoke("FailedTips",2.5f);
			isGameLose = false;
		}
	}
	
	void FailedTips(){
		
		StartCoroutine(LoadFailTips());
		
		
	}
}

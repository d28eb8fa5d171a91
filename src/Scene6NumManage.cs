/*
 * Holds the target number and the click count for the coin scene. Start binds
 * Scene6Dispatcher.OnChangeNum to ChangeNum2, which resets the count and draws a new target.
 * CreateCoin1 and CreateCoin2 reach AddClickedCount through the cached Instance.
 */
using UnityEngine;

public class Scene6NumManage : MonoBehaviour {

	public UILabel numLable;

	private int num;
	private int clickCount;
	
	private Scene6Dispatcher gScene6Dispatcher;
	
	static Scene6NumManage gInstance = null;
	
	public static Scene6NumManage Instance ()
	{
		if (gInstance == null) {
			gInstance = (Scene6NumManage)FindObjectOfType (typeof(Scene6NumManage));
		}
		return gInstance;
	}
	
	/// <summary>
	/// Returns the click count, not a number of coins on screen.
	/// </summary>
	public int CoinCount
	{
		get {return clickCount;}
		set {clickCount = value;}
	}
	
	public int Num
	{
		get {return num;}
		set {num = value;}
	}
	// Use this for initialization
	void Start () {
		gScene6Dispatcher = Scene6Dispatcher.Instance ();
		gScene6Dispatcher.OnChangeNum = ChangeNum2;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void NumCreate()
	{
		numLable.GetComponent<TweenColor>().enabled = false;
		Scene6CreateCoin.isClickable = true;
		GameObject.Find("ImageButtonLeft").GetComponent<UIImageButton>().isEnabled = true;
		GameObject.Find("ImageButtonRight").GetComponent<UIImageButton>().isEnabled = true;
		// The integer form of Random.Range excludes the upper bound, so the target is 1 to 19.
		num = Random.Range (1, 20);
		numLable.text = num.ToString ();
	}
	
	void ChangeNum2()
	{

		// NumCreate runs right after in the same call and reverses these settings, so the end
		// result is tween off, isClickable true, both buttons enabled, count 0 and a new number.
		numLable.GetComponent<TweenColor>().enabled = true;
		Scene6CreateCoin.isClickable = false;
		clickCount = 0;
		NumCreate ();
	}
	
	public void AddClickedCount ()
	{
		clickCount++;
	}
	
}

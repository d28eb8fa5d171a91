/*
 * Top bar for a mode. Start picks a map icon by State, 0 to 3, and for modes 0 to 2 shows the
 * saved max score. Update swaps sprite0 and sprite1 on a 0.2 s cycle.
 */
using UnityEngine;

public class ZkTopBgAnim : MonoBehaviour {


	public GameObject sprite0;
	public GameObject sprite1;

	public UILabel gUILabel;
	public UISprite gUIIcon;

	private float gHighScore;
	private int gState;

	private float timer;

	string[] iconNames = new string[] {
		"zk_sa_ui_map_0",
		"zk_sa_ui_map_1",
		"zk_sa_ui_map_2",
		"zk_sa_ui_map_3",

	};

	bool flag = true;


	public float HighScore
	{
		get{ return gHighScore;}
		set{ gHighScore = value;}
	}

	public int State
	{
		get{return gState;}
		set{gState = value;}
	}

	// Use this for initialization
	void Start () {
		timer = Time.time;
		// State must be 0 to 3 for the icon; State 3 gets an icon but no score, so the label keeps
		// its text.
		gUIIcon.spriteName = iconNames [gState];
		if(gState == 0)
		{
			gUILabel.text = PlayerPrefs.GetInt("scene1MaxScore").ToString();
		}
		if(gState == 1)
		{
			gUILabel.text = PlayerPrefs.GetInt("scene2MaxScore").ToString();
		}
		if(gState == 2)
		{
			gUILabel.text = PlayerPrefs.GetInt("scene3MaxScore").ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {


		// For example, between 0.1 s and 0.2 s after timer, sprite0 shows. Past 0.2 s, sprite1
		// shows and timer resets, so it stays until the next 0.1 s mark. Each sprite lasts about
		// 0.1 s.
		if (timer + 0.1f < Time.time ) {

			sprite0.SetActive(true);
			sprite1.SetActive(false);
		} 

		if (timer + 0.2f < Time.time) {
			sprite0.SetActive(false);
			sprite1.SetActive(true);
			timer = Time.time;
		} 
	}
}

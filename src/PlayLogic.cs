/*
 * Stage intro screen. Start reads the current SceneEntity from SceneGlobal.CurScene and picks a
 * snapshot sprite and a tip sprite by its index. It then sets the slider from the grade of the
 * saved high score, fills six labels with the grade thresholds, saves the index and shows ads.
 */
using UnityEngine;

public class PlayLogic : MonoBehaviour {
	
	public GameObject gSnap;
	public GameObject gTips;
	
	public UILabel gLabelS;
	public UILabel gLabelA;
	public UILabel gLabelB;
	public UILabel gLabelC;
	public UILabel gLabelD;
	public UILabel gLabelE;
	
	public UISlider gUISlider;
	
	/// <summary>
	/// Entry 0 repeats entry 1, so this array is indexed by the 1-based Index directly while
	/// gTipsNames uses Index-1. For example, Index 3 gives "sprite_state_03" and
	/// "sprite_play_stage3"; Index must be 1 to 12.
	/// </summary>
	private string[] gSnapNames = new string[]{
		"sprite_state_01",
		"sprite_state_01",
		"sprite_state_02",
		"sprite_state_03",
		"sprite_state_04",
		"sprite_state_05",
		"sprite_state_06",
		"sprite_state_07",
		"sprite_state_08",
		"sprite_state_09",
		"sprite_state_10",
		"sprite_state_11",
		"sprite_state_12",
	};
	
	private string[] gTipsNames = new string[]{
		"sprite_play_stage1",
		"sprite_play_stage2",
		"sprite_play_stage3",
		"sprite_play_stage4",
		"sprite_play_stage5",
		"sprite_play_stage6",
		"sprite_play_stage7",
		"sprite_play_stage8",
		"sprite_play_stage9",
		"sprite_play_stage10",
		"sprite_play_stage11",
		"sprite_play_stage12",
	};
	
	
	private SceneEntity gEntity;
	
	private int Index = 1;
	private int grade;
	
	// Use this for initialization
	void Start ()
	{
		gEntity = SceneGlobal.CurScene;
		
		gSnap.GetComponent<UISprite> ().spriteName = gSnapNames [gEntity.Index];
		gTips.GetComponent<UISprite> ().spriteName = gTipsNames [gEntity.Index - 1];
		
		gUISlider.enabled = true;
		
		// A high score of 0 means the stage has not been played, so it is shown as grade 0 without
		// calling EvaluateGrade.
		if (gEntity.HighScore == 0) {
			grade = 0;
		} else {
			grade = gEntity.EvaluateGrade (gEntity.HighScore);
		}
		Debug.Log ("gEntity.HighScore:" + gEntity.HighScore + "  grade:" + grade);
		// The bar has six steps of 1/6 each: grade 3 gives 0.5 and grade 6 a full bar.
		gUISlider.value = 0.16666667f * grade;
		ShowScore (gEntity.Index - 1);
		
		//记录当前页数
		PlayerPrefs.SetInt ("returnState", gEntity.Index);
		AdManager.ShowBanner ();
		AdManager.CreatePoster ();
	}
	

	
	/// <summary>
	/// Labels S down to E show EvaluateValues for levels 6 down to 1.
	/// </summary>
	void ShowScore (int index)
	{
		gLabelS.text = string.Empty + gEntity.EvaluateValues (6);
		gLabelA.text = string.Empty + gEntity.EvaluateValues (5);
		gLabelB.text = string.Empty + gEntity.EvaluateValues (4);
		gLabelC.text = string.Empty + gEntity.EvaluateValues (3);
		gLabelD.text = string.Empty + gEntity.EvaluateValues (2);
		gLabelE.text = string.Empty + gEntity.EvaluateValues (1);
		
	}
	

}

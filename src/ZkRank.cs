/*
 * Result panel. Its owner sets HighScore, OwnScore, Nickname and State before Start runs. Start
 * writes both scores into labels and picks the stage sprite by the 1-based State. RankRestart
 * restarts the stage through MenuButtonDispatcher.
 */
using UnityEngine;
using System;

public class ZkRank : MonoBehaviour
{
	public UILabel gHighScoreLabel;
	public UILabel gOwnScoreLabel;
	public UISprite gSprite;

	private MenuButtonDispatcher gMenuButtonDispatcher;

	private float gHighScore;
	private float gOwnScore;
	private String gNickname;
	private int gState;

	/// <summary>
	/// State 1 to 12 maps to "sprite_state_01" through "sprite_state_12"; State 0, the default,
	/// throws in Start.
	/// </summary>
	private string[] spriteName = new string[]{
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

	public float HighScore
	{
		get {return gHighScore;}
		set {gHighScore = value;}
	}

	public float OwnScore
	{
		get {return gOwnScore;}
		set {gOwnScore = value;}
	}

	public string Nickname
	{
		get {return gNickname;}
		set {gNickname = value;}
	}

	public int State
	{
		get {return gState;}
		set {gState = value;}
	}

	// Use this for initialization
	void Start ()
	{
		gMenuButtonDispatcher = MenuButtonDispatcher.Instance ();
		// Scores use the float's default text form; for example, 12.5 shows as "12.5" and 40 as
		// "40".
		gHighScoreLabel.text = string.Empty + gHighScore;
		gOwnScoreLabel.text = string.Empty + gOwnScore;
		gSprite.spriteName = spriteName [gState - 1];
	}

	public void RankRestart ()
	{
		gMenuButtonDispatcher.OnRestartClicked ();
	}
}

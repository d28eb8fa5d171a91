/*
 * Gives scene code one shared place to hook a score callback taking an int and a game-over
 * callback. Instance finds the scene's single dispatcher on first use and caches it.
 */
using UnityEngine;

public class LzxxdnDispatcher : MonoBehaviour
{

	private static LzxxdnDispatcher gInstance = null;
		
	public static LzxxdnDispatcher Instance(){
		if(gInstance == null)
			gInstance = FindObjectOfType(typeof(LzxxdnDispatcher)) as LzxxdnDispatcher;
		
		return gInstance;
	}

	public delegate void GetScoreDelegate(int getScore);
	public GetScoreDelegate GetScore {
		get{ return this.gGetScoreListener; }
		set{this.gGetScoreListener = value;}
	}	
	private GetScoreDelegate gGetScoreListener;

	public delegate void GameOverDelegate();
	public GameOverDelegate GameOver {
		get{ return this.gGameOverListener; }
		set{this.gGameOverListener = value;}
	}	
	private GameOverDelegate gGameOverListener;
		
}

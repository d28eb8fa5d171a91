/*
 * Failure panel. Start picks a loss sprite by the 1-based Index and loads the coin-tip prefab.
 * FailTipRestart charges a replay through StoreLogic.Replay. On success it shows the coin tip for
 * 1 s and then restarts through MenuButtonDispatcher; on failure it opens the low-coin dialog and
 * allows another try.
 */
using UnityEngine;

public class StateFailedTips : MonoBehaviour {


	public UISprite sprite;

	private int gIndex;

	private MenuButtonDispatcher gMenuButtonDispatcher;

	private GameObject gCoinDecide1;

	private bool flag = true;

	/// <summary>
	/// Indexed by Index-1, so Index 3 selects "sprite_lose_scene3"; an Index outside 1 to 12
	/// throws.
	/// </summary>
	private string[] spriteName = new string[]{
		"sprite_lose_scene1",
		"",
		"sprite_lose_scene3",
		"sprite_lose_scene4",
		"sprite_lose_scene5",
		"sprite_lose_scene6",
		"",
		"sprite_lose_scene8",
		"",
		"sprite_lose_scene10",
		"sprite_lose_scene11",
		"",
		
	};

	/// <summary>
	/// Must be set before Start runs, because Start reads it once to choose the sprite.
	/// </summary>
	public int Index
	{
		get {return gIndex;}
		set {gIndex = value;}
	}

	// Use this for initialization
	void Start () {
		gMenuButtonDispatcher = MenuButtonDispatcher.Instance ();
		gCoinDecide1 = Resources.Load ("Prefab/Common/CoinFailTips")as GameObject;
		sprite.spriteName = spriteName [gIndex - 1];
	}

	public void FailTipRestart()
	{
		if(flag){
			flag = false;
			var s = StoreLogic.Replay();
			if("购买成功".Equals(s)){
				GameObject gCoin = Instantiate(gCoinDecide1) as GameObject;
				Destroy(gCoin , 1.0f);
				// The restart fires as the coin tip, removed at 1.0 s, goes away.
				Invoke("RestartGame" , 1.0f );
			}else{
				Debug.Log("playAgain FAILED");
				Instantiate(Resources.Load("Prefab/Dialog/UnEnoughCoinDialog"));
				// Reopens the guard so the player can try again after the low-coin dialog.
				flag = true;
			}
		}
	}

	void RestartGame(){
		gMenuButtonDispatcher.OnRestartClicked ();
	}
}

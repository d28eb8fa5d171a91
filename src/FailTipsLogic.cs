/*
 * Sets up the fail-tips scene on start. It reuses an object tagged mainbg or spawns the music
 * background, spawns the tips prefab with the current scene's index, and opens the not-enough-coin
 * dialog after half a second when coins are zero.
 */
using UnityEngine;

public class FailTipsLogic : MonoBehaviour {
	
	public GameObject gFailTips;
	
	public GameObject gMusicBg;
	
	public GameObject gUnEnoughCoinDialog;
	
	private GameObject gFailTipsClone;
	
	private GameObject gMusicBgClone;
	
	private AudioManager gAudioManager;
	
	void Start () {
		gAudioManager = AudioManager.Instance;
		
		gMusicBgClone = GameObject.FindGameObjectWithTag("mainbg");
		if(gMusicBgClone == null)
		{
			gMusicBgClone = Instantiate(gMusicBg) as GameObject;
		}
		
		OnFailedTipsFinish();
		
		if( StoreLogic.ServiceFindCoin() == 0f )
		{
			Invoke("ShowCoinDialog", 0.5f);
		}
		
	}
	
	void OnFailedTipsFinish()
	{
		gFailTipsClone = Instantiate(gFailTips) as GameObject;
		gFailTipsClone.GetComponent<StateFailedTips>().Index = SceneGlobal.CurScene.Index;
		
	}
	
	void ShowCoinDialog()
	{
		Instantiate( gUnEnoughCoinDialog );
	}
}

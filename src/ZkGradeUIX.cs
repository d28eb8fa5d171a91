/*
 * Fetches the ZkDc and MainPageController instances in Start, then routes a resume request to ZkDc
 * by State, or a main-menu request to ZkDc.
 */
using UnityEngine;

public class ZkGradeUIX : MonoBehaviour
{		
	private ZkDc gDc;
	private MainPageController gMainPageController;
	private int gState = 0;
	//1,解析状态.2.P2.3.文章

	public int State {
		get {
			return gState;
		}
		set {
			gState = value;
		}
	}	

	void Start ()
	{
					
		
		gDc = ZkDc.Instance ();
		gMainPageController = MainPageController.Instance ();
		
	}

	void ZkGameResume ()
	{
		// This check is separate from the if/else chain below, so state 5 starts Scene5 and then
		// matches nothing in the chain.
		if (gState == 5) {			
			gDc.Scene5StartGame ();	
		}
		if (gState == 3) {
			
			gDc.Aticle3StartGameHandler ();	
			//文章3重新開始
				
		} else if (gState == 2) {
		
			gDc.ZkP2StartGame ();				
			//文章重新開始
		
		} else if (gState == 1) {
				
			//解析
								
		
		}
	}
	
	public void ZkBack2MainMenu ()
	{		
	
		Debug.Log ("gMainPageController:    " + gMainPageController);
	
		gDc.ZkBack2MainMenu ();
				
	
	}
}

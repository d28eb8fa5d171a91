/*
 * Connects parts of one game scene through parameterless signals: score increase, left, middle and
 * right input, door open and door close finished, and game lost. Producers invoke a property and
 * consumers assign to it. Each property wraps one plain delegate field with no event restrictions,
 * so any code can both replace and fire it. Instance caches the first dispatcher that
 * FindObjectOfType returns.
 */
using UnityEngine;

public class MzbxsDispatcher : MonoBehaviour
{
	
	/// <summary>
	/// Static cache that stays null when no dispatcher is in the scene, because the as cast passes
	/// null through instead of throwing.
	/// </summary>
	private static MzbxsDispatcher gInstance = null;
		
	public static MzbxsDispatcher Instance(){
		if(gInstance == null)
			gInstance = FindObjectOfType(typeof(MzbxsDispatcher)) as MzbxsDispatcher;
		
		return gInstance;
	}

	public delegate void OnScoreIncreaseDelegate();
		
	public OnScoreIncreaseDelegate OnScoreIncrease {
			get{ return this.gOnScoreIncreaseListener; }
			set{this.gOnScoreIncreaseListener = value;}
	}
		
	private OnScoreIncreaseDelegate gOnScoreIncreaseListener;
	
	public delegate void OnLeftClickedDelegate();
		
	public OnLeftClickedDelegate OnLeftClicked {
			get{ return this.gOnLeftClickedListener; }
			set{this.gOnLeftClickedListener = value;}
	}
		
	private OnLeftClickedDelegate gOnLeftClickedListener;
	
	public delegate void OnMiddleClickedDelegate();
		
	public OnMiddleClickedDelegate OnMiddleClicked {
			get{ return this.gOnMiddleClickedListener; }
			set{this.gOnMiddleClickedListener = value;}
	}
		
	private OnMiddleClickedDelegate gOnMiddleClickedListener;
	
	public delegate void OnRightClickedDelegate();
		
	public OnRightClickedDelegate OnRightClicked {
			get{ return this.gOnRightClickedListener; }
			set{this.gOnRightClickedListener = value;}
	}
		
	private OnRightClickedDelegate gOnRightClickedListener;
	
	public delegate void OnDoorOpenFinishedDelegate();
	
	public OnDoorOpenFinishedDelegate OnDoorOpenFinished {
		get{ return this.gOnDoorOpenFinishedListener; }
		set{this.gOnDoorOpenFinishedListener = value;}
	}	
	private OnDoorOpenFinishedDelegate gOnDoorOpenFinishedListener;
	
	public delegate void OnDoorCloseFinishedDelegate();
	
	public OnDoorCloseFinishedDelegate OnDoorCloseFinished {
		get{ return this.gOnDoorCloseFinishedListener; }
		set{this.gOnDoorCloseFinishedListener = value;}
	}	
	private OnDoorCloseFinishedDelegate gOnDoorCloseFinishedListener;
	
	public delegate void OnGameLoseDelegate();
	
	public OnGameLoseDelegate OnGameLose {
		get{ return this.gOnGameLoseListener; }
		set{this.gOnGameLoseListener = value;}
	}	
	private OnGameLoseDelegate gOnGameLoseListener;
}

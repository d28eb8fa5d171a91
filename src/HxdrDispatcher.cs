/*
 * Stores one no-argument listener each for game over, button press and button release, behind
 * properties that replace the stored delegate on set. Instance looks the dispatcher up in the
 * scene once and caches it; it returns null when none is present.
 */
using UnityEngine;

public class HxdrDispatcher: MonoBehaviour
{
	public delegate void OnGameOverDelegate();
    OnGameOverDelegate gOnGameOverListener;
	
	public delegate void OnButtonPressDelegate();
	OnButtonPressDelegate gOnPressListener;
	
	public delegate void OnButtonReleaseDelegate();
	OnButtonReleaseDelegate gOnButtonReleaseListener;
	
	private static HxdrDispatcher gInstance = null;
	
	public static HxdrDispatcher Instance()
	{
		if( gInstance == null )
		{
			gInstance = FindObjectOfType( typeof( HxdrDispatcher ) ) as HxdrDispatcher;
		}
		return gInstance;
	}
	
	public OnGameOverDelegate OnGameOver
	{
		get{ return gOnGameOverListener; }
		set{ gOnGameOverListener = value; }
	}
	
	public OnButtonPressDelegate OnButtonPress
	{
		get{ return gOnPressListener; }
		set{ gOnPressListener = value; }
	}
	
	public OnButtonReleaseDelegate OnButtonRelease
	{
		get{ return gOnButtonReleaseListener; }
		set{ gOnButtonReleaseListener = value; }
	}
}

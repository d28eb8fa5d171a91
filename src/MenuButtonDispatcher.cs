/*
 * Relays the menu's button presses (three positional buttons plus home, restart, return and image
 * share) to whichever code assigned a listener. Each property stores or returns one parameterless
 * delegate, so the last plain assignment wins, and invoking an unassigned one throws
 * NullReferenceException. Instance finds the dispatcher in the scene once and caches it.
 */
using UnityEngine;

public class MenuButtonDispatcher : MonoBehaviour
{
	
	/// <summary>
	/// Cached lookup result. A destroyed dispatcher compares equal to null in Unity, which makes
	/// Instance search the scene again.
	/// </summary>
	private static MenuButtonDispatcher gInstance = null;
		
	public static MenuButtonDispatcher Instance(){
		if(gInstance == null)
			gInstance = (MenuButtonDispatcher)FindObjectOfType(typeof(MenuButtonDispatcher));
		
		return gInstance;
	}
	

	public delegate void OnUILeftButtonClickedDelegate();

	public OnUILeftButtonClickedDelegate OnUILeftButtonClicked {
			get { return this.gOnUILeftButtonClickedListener; }
			set { this.gOnUILeftButtonClickedListener = value; }
	}
	private OnUILeftButtonClickedDelegate gOnUILeftButtonClickedListener;
	
	public delegate void OnUIMiddleButtonClickedDelegate();

	public OnUIMiddleButtonClickedDelegate OnUIMiddleButtonClicked {
			get { return this.gOnUIMiddleButtonClickedListener; }
			set { this.gOnUIMiddleButtonClickedListener = value; }
	}
	private OnUIMiddleButtonClickedDelegate gOnUIMiddleButtonClickedListener;
	
	public delegate void OnUIRightButtonClickedDelegate();
	
	public OnUIRightButtonClickedDelegate OnUIRightButtonClicked {
			get { return this.gOnUIRightButtonClickedListener; }
			set { this.gOnUIRightButtonClickedListener = value; }
	}
	private OnUIRightButtonClickedDelegate gOnUIRightButtonClickedListener;
	
	public delegate void OnHomeClickedDelegate();
	
	public OnHomeClickedDelegate OnHomeClicked {
		get{ return this.gOnHomeListener; }
		set{this.gOnHomeListener = value;}
	}	
	private OnHomeClickedDelegate gOnHomeListener;
	
	public delegate void OnRestartClickedDelegate();
	
	public OnRestartClickedDelegate OnRestartClicked {
		get{ return this.gOnRestartClickedListener; }
		set{this.gOnRestartClickedListener = value;}
	}	
	private OnRestartClickedDelegate gOnRestartClickedListener;
	
	public delegate void OnReturnClickedDelegate();
	
	public OnReturnClickedDelegate OnReturnClicked {
		get{ return this.gOnReturnClickedListener; }
		set{this.gOnReturnClickedListener = value;}
	}	
	private OnReturnClickedDelegate gOnReturnClickedListener;
	
	public delegate void OnImageShareClickedDelegate();
	
	/// <summary>
	/// Named OnImageShare, without the Clicked suffix that its delegate type carries.
	/// </summary>
	public OnImageShareClickedDelegate OnImageShare {	
			get { return this.gOnImageShareListener; }
			set { this.gOnImageShareListener = value; }
	}
	private OnImageShareClickedDelegate gOnImageShareListener;

}

/*
 * Holds one no-argument listener each for left, center and right clicks. Each property returns or
 * replaces its stored delegate, so assigning a new listener drops the one set before.
 */
using UnityEngine;

public class BwblDispatcher : MonoBehaviour
{
	public delegate void OnLeftClickedDelegate();
    OnLeftClickedDelegate gLeftClicked;
	
	public delegate void OnCenterClickedDelegate();
	OnCenterClickedDelegate gCenterClicked;
	
	public delegate void OnRightClickedDelegate();
	OnRightClickedDelegate gRightClicked;
	
	private static BwblDispatcher gInstance = null;
	
	/// <summary>
	/// Searches the scene only while the cache is null. It returns null when no dispatcher exists
	/// and searches again on the next call.
	/// </summary>
	public static BwblDispatcher Instance()
	{
		if( gInstance == null )
		{
			gInstance = FindObjectOfType( typeof( BwblDispatcher ) ) as BwblDispatcher;
		}
		return gInstance;
	}
	
	public OnLeftClickedDelegate OnLeftClicked
	{
		get{ return gLeftClicked; }
		set{ gLeftClicked = value; }
	}
	
	public OnCenterClickedDelegate OnCenterClicked
	{
		get{ return gCenterClicked; }
		set{ gCenterClicked = value; }
	}
	
	public OnRightClickedDelegate OnRightClicked
	{
		get{ return gRightClicked; }
		set{ gRightClicked = value; }
	}
}

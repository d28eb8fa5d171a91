/*
 * Stores one no-argument listener each for the left, middle and right buttons. Each property
 * returns or replaces its delegate, so a new listener replaces the old one unless the caller
 * combines them first.
 */
using UnityEngine;

public class XddgDispatcher : MonoBehaviour
{
	public delegate void OnLeftButtonClickedDelegate();
    OnLeftButtonClickedDelegate gOnLeftButtonClickedListener;
	
	public delegate void OnMiddleButtonClickedDelegate();
	OnMiddleButtonClickedDelegate gOnMiddleButtonClickedListener;
	
	public delegate void OnRightButtonClickedDelegate();
	OnRightButtonClickedDelegate gOnRightButtonClickedListener;
	
	private static XddgDispatcher gInstance = null;
	
	/// <summary>
	/// Searches the scene with FindObjectOfType only while the cache is null, so a missing
	/// dispatcher returns null and is looked up again on the next call.
	/// </summary>
	public static XddgDispatcher Instance()
	{
		if( gInstance == null )
		{
			gInstance = FindObjectOfType( typeof( XddgDispatcher ) ) as XddgDispatcher;
		}
		return gInstance;
	}
	
	public OnLeftButtonClickedDelegate OnLeftButtonClicked
	{
		get{ return gOnLeftButtonClickedListener; }
		set{ gOnLeftButtonClickedListener = value; }
	}
	
	public OnMiddleButtonClickedDelegate OnMiddleButtonClicked
	{
		get{ return gOnMiddleButtonClickedListener; }
		set{ gOnMiddleButtonClickedListener = value; }
	}
	
	public OnRightButtonClickedDelegate OnRightButtonClicked
	{
		get{ return gOnRightButtonClickedListener; }
		set{ gOnRightButtonClickedListener = value; }
	}
}

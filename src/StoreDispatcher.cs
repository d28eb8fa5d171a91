/*
 * Holds the listener for buying coins, which takes a money amount, and the listener for removing
 * ads, which takes an integer type. Setting either property replaces the stored delegate. Instance
 * finds the scene's dispatcher once and caches it.
 */
using UnityEngine;

public class StoreDispatcher : MonoBehaviour
{
	public delegate void OnBuyCoinClickedDelegate( float money );
    OnBuyCoinClickedDelegate gOnBuyCoinClickedListener;
	
	public delegate void OnRemoveAdClickedDelegate( int type );
	OnRemoveAdClickedDelegate gOnRemoveAdClickedListener;
	
	private static StoreDispatcher gSDispatcher;
	
	public static StoreDispatcher Instance()
	{
		if (gSDispatcher == null)
		{
			gSDispatcher = (StoreDispatcher)FindObjectOfType(typeof(StoreDispatcher));
		}
		
		return gSDispatcher;
	}
	
	public OnBuyCoinClickedDelegate OnBuyCoinClicked
	{
		get{ return gOnBuyCoinClickedListener; }
		set{ gOnBuyCoinClickedListener = value; }
	}
	
	public OnRemoveAdClickedDelegate OnRemoveAdClicked
	{
		get{ return gOnRemoveAdClickedListener; }
		set{ gOnRemoveAdClickedListener = value; }
	}

}

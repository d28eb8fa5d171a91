/*
 * Holds a single no-argument button-click listener behind a property and caches the scene's
 * controller on the first Instance call. Start and Update do nothing.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	
	private static UIController gInstance;
	
	public delegate void OnButtonClickDelegate();
	OnButtonClickDelegate gOnButtonClickListener;
	
	public static UIController Instance(){
		if (gInstance == null){
			gInstance = (UIController)FindObjectOfType(typeof(UIController));
		}
		return gInstance;
	}
	
	
	public OnButtonClickDelegate OnButtonClickListener{
		get{return gOnButtonClickListener;}
		set{gOnButtonClickListener = value;}
	}
	
	void Start () {
	
	}

	void Update () {
	
	}
}

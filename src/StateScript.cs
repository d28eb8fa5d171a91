using UnityEngine;

/// <summary>
/// LoadLevel only logs LevelName here; it loads nothing.
/// </summary>
public class StateScript : MonoBehaviour {

	public GameObject Item;
	
	public string LevelName;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LoadLevel()
	{
		Debug.Log ("Level : " + LevelName);
	}
}

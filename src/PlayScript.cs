using UnityEngine;

/// <summary>
/// Loads the scene named in LevelName, set in the inspector.
/// </summary>
public class PlayScript : MonoBehaviour {
	
	public string LevelName;
	
	public void LoadLevel()
	{
		Application.LoadLevel(LevelName);
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class Scene2UIRoot : MonoBehaviour {

	public UILabel gUILabel;

	private string gScore;

	private Scene2Dispatcher gScene2Dispatcher;

	public string Score
	{
		get {return gScore;}
		set {gScore = value;}
	}

	// Use this for initialization
	void Start () {
		gScene2Dispatcher = Scene2Dispatcher.Instance ();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-binds the score callback every frame, so it stays hooked even if the dispatcher
		// replaces it.
		gScene2Dispatcher.OnSetScore = SetScore;
	}

	void SetScore(string score)
	{
		gUILabel.text = score.ToString ();
	}

}

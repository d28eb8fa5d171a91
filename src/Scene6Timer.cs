using UnityEngine;

public class Scene6Timer : MonoBehaviour {

	public UILabel timeLabel;
	private Scene6Dispatcher gScene6Dispatcher;
	
	// Use this for initialization
	void Start () {
		gScene6Dispatcher = Scene6Dispatcher.Instance ();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-binds every frame, so the dispatcher always calls this label's setter.
		gScene6Dispatcher.OnScene6SetScore = Scene6ShowTimer;

	}

	void Scene6ShowTimer(string score)
	{
		timeLabel.text = score;
	}
}

using UnityEngine;

/// <summary>
/// Shows the seconds elapsed since startup in the UILabel on this object.
/// </summary>
public class Score : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<UILabel> ().text = string.Empty + Time.time;
	
	}
}

using UnityEngine;

/// <summary>
/// Moves this object upward at a speed picked at random once on spawn.
/// </summary>
public class Scene5SightMove : MonoBehaviour {
	
	private float mTranslate;
	private float speedControl;
	private int maxSpeed;
	private int minSpeed;
	
	// Use this for initialization
	void Start () {
		speedControl = 200f;
		maxSpeed = 400;
		minSpeed = 200;
		// The speed is 200..399 divided by 200, so about 1.0 to 2.0 units per second.
		mTranslate = Random.Range(minSpeed,maxSpeed)/speedControl;
	}
	
	// Update is called once per frame
	void Update () {

		gameObject.transform.Translate(new Vector3(0,mTranslate, 0) * Time.deltaTime);
	}
	
}

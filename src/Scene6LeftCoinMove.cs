using UnityEngine;

/// <summary>
/// Launches the coin up and to the right on spawn, and removes it once it falls below y -6.
/// </summary>
public class Scene6LeftCoinMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LeftCoin ();
	}
	
	// Update is called once per frame
	void Update () {
		DestroyCoin ();
	}
	
	void LeftCoin()
	{
		// Velocity is given in local axes, turned to world by the spawn rotation.
		gameObject.rigidbody.velocity = gameObject.transform.TransformDirection (new Vector3(3.7f,7.1f,0.85f));
	}
	
	void DestroyCoin()
	{
		if (gameObject.transform.position.y < -6f) {
			Destroy(gameObject);
		}
	}
}

using UnityEngine;

/// <summary>
/// Launches the coin up and to the left on spawn, and removes it once it falls below y -6.
/// </summary>
public class Scene6RightCoinMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RightCoin ();
	}
	
	// Update is called once per frame
	void Update () {
		DestroyCoin ();
	}
	
	void RightCoin()
	{
		// Mirrors the left coin's x velocity, with a slightly different z.
		gameObject.rigidbody.velocity = gameObject.transform.TransformDirection (new Vector3 (-3.7f, 7.1f, 0.9f));
	}
	
	void DestroyCoin()
	{
		if (gameObject.transform.position.y < -6f) {
			Destroy(gameObject);
		}
	}

}

/*
 * Moves a cloud left at a random 0.3 to 0.8 units per second at a random height of 2.5 to 5,
 * wrapping x from -4 back to 4.
 */
using UnityEngine;

public class LzxxdnCloudMove : MonoBehaviour {

	private float mOffset;

    private float speed;
	
    private float mPositionY;
	
	void Start()
	{

        speed = Random.Range(0.3f, 0.8f);
        mOffset = gameObject.transform.position.x;
        mPositionY = Random.Range(2.5f, 5f);
	}

	void Update () {
	
		 mOffset -=  Time.deltaTime * speed;

        if (mOffset <= -4.0f)
        {
			mOffset = 4.0f;
        }
        gameObject.transform.localPosition = new Vector3(mOffset, mPositionY, - 2.0f);
	}
}

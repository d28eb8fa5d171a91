/*
 * Moves an object back and forth along y -5.55, reversing at x ±3.7. It starts from the x that the
 * last enemy to pass the bottom stored in the static field.
 */
using UnityEngine;

public class LzxxdnCrossEnemy : MonoBehaviour {

    public static float crossEnemyPositionX;
    private float mPositionY;
    private float mPositionX;
    private float speed;
	void Start () {
        mPositionY = -5.55f;
        speed = 1.0f;
        mPositionX = crossEnemyPositionX;
	}
	
	void Update () {
        
        mPositionX += Time.deltaTime * speed;
        if (mPositionX >= 3.7f) {
            speed = -1.0f;
        }
        if (mPositionX <= -3.7f) {
            speed = 1.0f;
        }
        
        
        gameObject.transform.localPosition = new Vector3(mPositionX, mPositionY, -1);
	}
}

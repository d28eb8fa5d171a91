/*
 * Drops an enemy straight down from y 6 at the speed that LzxxdnGameLogic.speed has when it
 * starts, after picking one of two rotation tweens at random. Below y -4.5 it stores its x for the
 * crossing enemy, calls HpNum on the game logic, shakes the camera and destroys itself.
 */
using UnityEngine;

public class LzxxdnEnemyMove : MonoBehaviour {

	private float mOffset=6.0f;
    private float speed;
	
    private bool isOverWarn;
	
	void Start () {
        speed = LzxxdnGameLogic.speed;
        isOverWarn = true;
        // The integer range excludes 3, so the roll is only 1 or 2.
        int rotationWhere = UnityEngine.Random.Range(1, 3);

        if (rotationWhere == 1)
        {
            gameObject.GetComponent<TweenRotation>().from = new Vector3(0.0f,180.0f,-10.0f);
            gameObject.GetComponent<TweenRotation>().to = new Vector3(0.0f,180.0f,10.0f);
        }

        if (rotationWhere == 2)
        {
            gameObject.GetComponent<TweenRotation>().from = new Vector3(0.0f,0.0f,-10.0f);
            gameObject.GetComponent<TweenRotation>().to = new Vector3(0.0f,0.0f,10.0f);
        }
	}
	
	void Update () {
		mOffset -= Time.deltaTime * speed;
		if (gameObject.transform.position.y < -4.5 && isOverWarn)
        {
            LzxxdnCrossEnemy.crossEnemyPositionX = gameObject.transform.position.x;
			GameObject.Find("ScriptPoint").GetComponent<LzxxdnGameLogic>().HpNum();
			GameObject.Find("tk2dCamera").GetComponent<LzxxdnShake>().SetShake();
			isOverWarn = false;
			Destroy(gameObject);
        }
		gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x,mOffset,-2.0f);

	}
}

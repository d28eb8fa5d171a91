/*
 * Links three Scene1Dispatcher buttons to ball launchers at x = -2, 0 and 2 at the same height and
 * depth. Each launcher gives the ball a velocity of (0, 50, 20) in the ball's own frame. The
 * static isCreateBall gate is opened in Start and closed by ZkTimerControl when time runs out.
 */
using UnityEngine;

public class ZkCreateBall : MonoBehaviour {
	private Scene1Dispatcher gScene1Dispatcher;
	public static bool isCreateBall;
	
	public GameObject BallPrefab;
	
	// Use this for initialization
	void Start () {
		isCreateBall=true;
		gScene1Dispatcher = Scene1Dispatcher.Instance();
		gScene1Dispatcher.OnButtonClicked1 = new Scene1Dispatcher.OnButtonClickedDelegate(CreateBall1);
		gScene1Dispatcher.OnButtonClicked2 = new Scene1Dispatcher.OnButtonClickedDelegate(CreateBall2);
		gScene1Dispatcher.OnButtonClicked3 = new Scene1Dispatcher.OnButtonClickedDelegate(CreateBall3);
	}
	
	public void CreateBall1 () {

		if(isCreateBall)
		{
			GameObject bullet = (GameObject) Instantiate(BallPrefab, new Vector3(-2f,-4.45f,-6.26f), transform.rotation);
			// TransformDirection turns the local vector into world space using the ball's
			// rotation, which is copied from this object.
			bullet.rigidbody.velocity = bullet.transform.TransformDirection(new Vector3(0,50,20));
			}
	}
	public void CreateBall2 () {
		if(isCreateBall)
		{
			GameObject bullet = (GameObject) Instantiate(BallPrefab, new Vector3(0f,-4.45f,-6.26f), transform.rotation);
			bullet.rigidbody.velocity = bullet.transform.TransformDirection(new Vector3(0,50,20));
			}
	}
	public void CreateBall3 () {

		if(isCreateBall)
		{
			GameObject bullet = (GameObject) Instantiate(BallPrefab, new Vector3(2f,-4.45f,-6.26f), transform.rotation);
			bullet.rigidbody.velocity = bullet.transform.TransformDirection(new Vector3(0,50,20));
			}
	}
}

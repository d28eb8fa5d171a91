/*
 * Moves one pest inside a box bounded by the scene objects wallTop, wallBottom, wallLeft and
 * wallRight. Each frame it turns the pest if it touches a wall, then steps it along its local left
 * at a random speed and clamps it inside the box. Petsts1 turns by a random amount; Petsts2 and
 * Petsts3 take a fresh tilt and mirror on side walls. Its sound repeats every 5 or 4 seconds while
 * Time.timeScale is 1.
 */
using UnityEngine;

public class ZkPestsController : MonoBehaviour
{
	//定义宠物的种类
	public enum E_Petsts
	{
		Petsts1,
		Petsts2,
		Petsts3
	}
	public AudioClip fly;
	public AudioClip roach;
	public E_Petsts gPetstKind;

	//记录小动物的运动轨迹
	Vector3 gTop;
	Vector3 gBottom;
	Vector3 gLeft;
	Vector3 gRight;
	float time1;
	float time2;
	float speed;
	float rotation;
	private Transform mTransform;

	private AudioManager gAudioManager;

	// Use this for initialization
	void Start ()
	{
			gAudioManager = AudioManager.Instance;
			// The walls are looked up by name once, so the box is fixed from Start on.
			gTop = GameObject.Find ("wallTop").transform.position;
			gBottom = GameObject.Find ("wallBottom").transform.position;
			gLeft = GameObject.Find ("wallLeft").transform.position;
			gRight = GameObject.Find ("wallRight").transform.position;
			mTransform = transform;
			// Backdating time1 lets the first sound play almost at once instead of after a full
			// interval.
			time1 = Time.time - 5;
			time2 = Time.time - 4;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gPetstKind == E_Petsts.Petsts1) {
				ZkPestsRoate1 ();
				ZkPestsMove1 ();

				if (PrefsUtils.IsPlayAudio ()) {
						// Sound is replayed only at normal time scale; at any other scale, such as
						// 0 during a pause, effects are stopped instead.
						if (Time.timeScale == 1) {
								if (Time.time - time1 > 5f) {
										gAudioManager.PlaySFX2 (roach, 0);
										time1 = Time.time;
								}
						} else {
							gAudioManager.StopSFX();
						}
			}
		} else if (gPetstKind == E_Petsts.Petsts2 || gPetstKind == E_Petsts.Petsts3) {
				ZkPestsRoate2 ();
				ZkPestsMove2 ();

				if (PrefsUtils.IsPlayAudio ()) {
						if (Time.timeScale == 1) {
								if (Time.time - time1 > 4f) {
									gAudioManager.PlaySFX2 (fly, 0);
										time1 = Time.time;
								}
						} else {
							gAudioManager.StopSFX();
						}
			}
		}
		
	}

	//小动物运动过程中移动
	public void ZkPestsMove1 ()
	{

			// The int overload excludes 300, so speed is 0.50 to 2.99 units per second and is
			// rerolled each frame.
			speed = UnityEngine.Random.Range (50, 300) / 100f;
			Vector3 lMovement = mTransform.localPosition + -mTransform.right * speed * Time.deltaTime;
			//left	
			if (lMovement.x <= gLeft.x) {

					lMovement = new Vector3 (gLeft.x, lMovement.y, lMovement.z);
			}
			//rigth	
			if (lMovement.x >= gRight.x) {

					lMovement = new Vector3 (gRight.x, lMovement.y, lMovement.z);
			}
			//top	
			if (lMovement.y >= gTop.y) {
					lMovement = new Vector3 (lMovement.x, gTop.y, lMovement.z);
			}
			//bottom	
			if (lMovement.y <= gBottom.y) {

					lMovement = new Vector3 (lMovement.x, gBottom.y, lMovement.z);
			}
			
			transform.position = lMovement;
	}

	//小动物碰壁时的旋转弹出
	public void ZkPestsRoate1 ()
	{
		// Touching any wall adds 0 to 359 degrees to the rotation. Clamping keeps the pest on the
		// wall, so it turns again each frame until a step carries it off.
		if (mTransform.position.x <= gLeft.x || mTransform.position.x >= gRight.x || mTransform.position.y >= gTop.y || mTransform.position.y <= gBottom.y) {
				rotation = UnityEngine.Random.Range (0, 360);
				mTransform.Rotate (new Vector3 (0, 0, rotation));
		}

	}

	//在画面中产生小昆虫轨迹
	public void ZkPestsMove2 ()
	{
		        //进行小昆虫的移动
				speed = UnityEngine.Random.Range (50, 300) / 100f;
				// Multiplying by localScale.x reverses the step when the sprite is mirrored to -1,
				// so flipping the scale turns the pest around without rotating it.
				Vector3 lMovement = mTransform.localPosition + -mTransform.right * mTransform.localScale.x * speed * Time.deltaTime;
				//left	
				if (lMovement.x <= gLeft.x) {
						lMovement = new Vector3 (gLeft.x, lMovement.y, lMovement.z);
				}
				//rigth	
				if (lMovement.x >= gRight.x) {
						lMovement = new Vector3 (gRight.x, lMovement.y, lMovement.z);
				}
				//top	
				if (lMovement.y >= gTop.y) {
						lMovement = new Vector3 (lMovement.x, gTop.y, lMovement.z);
				}
				//bottom	
				if (lMovement.y <= gBottom.y) {
						lMovement = new Vector3 (lMovement.x, gBottom.y, lMovement.z);
				}
				
				mTransform.position = lMovement;
	}
	
	//昆虫碰壁旋转
	public void ZkPestsRoate2 ()
	{
				// Unlike ZkPestsRoate1, this sets rather than adds the rotation: a tilt between
				// -30 and 18 degrees.
				float upValue = 18f;
				float downValue = -30f;
				if (mTransform.position.x <= gLeft.x) {
						rotation = UnityEngine.Random.Range (downValue, upValue);
						mTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
						// Mirroring x on a side wall reverses the direction of travel; y and z
						// scale are reset to 1.
						mTransform.localScale = new Vector3 (-mTransform.localScale.x, 1, 1);
						
				}
				if (mTransform.position.x >= gRight.x) {
						rotation = UnityEngine.Random.Range (downValue, upValue);
						mTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
						mTransform.localScale = new Vector3 (-mTransform.localScale.x, 1, 1);
				}
				if (mTransform.position.y >= gTop.y) {
						rotation = UnityEngine.Random.Range (downValue, upValue);
						mTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));

				}
				if (mTransform.position.y <= gBottom.y) {
						rotation = UnityEngine.Random.Range (downValue, upValue);
						mTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
				}	
	}

}

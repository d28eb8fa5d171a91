/*
 * When created, launches a Ball2Prefab up and away from the basket on the side given by the static
 * missSide: left for 3, right for 1. It plays the miss sound if audio is enabled. Any other
 * missSide value spawns nothing.
 */
using UnityEngine;

/// <summary>
/// 球体投出界的表现
/// </summary>
public class ZkBallFlickRight : MonoBehaviour {
    public static int missSide;

    public GameObject Ball2Prefab;

    public AudioClip notGoal;

    private AudioManager gAudioManager;

    void Start() {
        gAudioManager = AudioManager.Instance;

        if (missSide == 3) {
            CreateBallLeft();
        }
        if (missSide == 1) {
            CreateBallRight();
        }
    }
    public void CreateBallLeft() {
        Quaternion newRotation = Quaternion.Euler(0, 0, 0);
        GameObject Ball = (GameObject)Instantiate(Ball2Prefab, transform.position, newRotation);
        // The velocity is scaled by the deltaTime of the frame when Start runs, so launch speed
        // varies with frame time. At 1/60s it is about (-3.3, 6.7, 0). With identity rotation,
        // TransformDirection leaves the vector unchanged.
        Ball.rigidbody.velocity = Ball.transform.TransformDirection(new Vector3(-200, 400, 0) * Time.deltaTime);
        if (PrefsUtils.IsPlayAudio()) {
            gAudioManager.PlaySFX(notGoal, 0f);
        }
    }
    public void CreateBallRight() {
        Quaternion newRotation = Quaternion.Euler(0, 0, 0);
        GameObject Ball = (GameObject)Instantiate(Ball2Prefab, transform.position, newRotation);
        Ball.rigidbody.velocity = Ball.transform.TransformDirection(new Vector3(200, 400, 0) * Time.deltaTime);
        if (PrefsUtils.IsPlayAudio()) {
            gAudioManager.PlaySFX(notGoal, 0f);
        }
    }
}

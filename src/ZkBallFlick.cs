/*
 * Spins the ball about the z-axis each frame and destroys it once it falls below y = -4.7.
 */
using UnityEngine;

/// <summary>
/// 左右红线之间范围内的球体表现
/// </summary>
public class ZkBallFlick : MonoBehaviour {
    float rotate = -900f;

    void Start() {

    }

    void Awake() {

    }
    void Update() {
        BallRotate();
        DestoryBall();
    }

    /// <summary>
    /// 球体的转动
    /// </summary>
    void BallRotate() {
        // Scaling by Time.deltaTime makes the spin -900 degrees per second, independent of frame
        // rate.
        gameObject.transform.Rotate(Vector3.forward * rotate * Time.deltaTime);
    }

    /// <summary>
    /// 球体下落出边界后销毁
    /// </summary>
    void DestoryBall() {
        if (gameObject.transform.position.y < -4.7) {
            Destroy(gameObject);
        }
    }
}

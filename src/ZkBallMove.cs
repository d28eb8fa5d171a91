/*
 * Behaves like ZkBallFlick. It spins at -900 degrees per second about z and destroys itself once y
 * falls below -4.7.
 */
using UnityEngine;

/// <summary>
/// 投球边界到球筐的表现
/// </summary>
public class ZkBallMove : MonoBehaviour {

    private Transform mTransform;

    float rotate = -900f;

    void Start() {
        mTransform = transform;
    }

    void Update() {
        BallRotate();
        DestoryBall();
    }

    void BallRotate() {
        gameObject.transform.Rotate(Vector3.forward * rotate * Time.deltaTime);
    }

    void DestoryBall() {
        if (gameObject.transform.position.y < -4.7) {
            Destroy(gameObject);
        }
    }
}

using UnityEngine;

/// <summary>
/// 小怪物死亡时震动效果
/// </summary>
public class LzxxdnShake : MonoBehaviour {
    /// <summary>
    /// This restores the amplitude captured in Start, so calling it again restarts a full shake.
    /// </summary>
    public void SetShake() {
        shake = setShake;
        shakeSwitch = true;
    }

    private bool shakeSwitch = false;
    private float shake = 0.1f;         //震动的幅度
    private float setShake = 0.1f;

    private void Start() {
        setShake = shake;
    }

    private void Update() {
        if (shakeSwitch) {
            gameObject.transform.localPosition = new Vector3(Random.Range(0f, shake * 2) - shake, Random.Range(0f, shake * 2) - shake, -10f);
            // Each frame divides the amplitude by 1.05. From 0.1 it falls below 0.05 after 15
            // frames, and then the shake stops and the camera is put back.
            shake = shake / 1.05f;
            if (shake < 0.05) {
                shake = 0f;
                shakeSwitch = false;
                gameObject.transform.localPosition = new Vector3(0f, 0f, -10f);
            }
        }
    }
}

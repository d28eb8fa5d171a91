/*
 * Judges each shot every frame. OpenPoint arms the ball once it rises above y = 2, and Flick
 * checks it only while armed, as it passes the basket's height band of y 0.9–1.1. DragChange
 * removes air drag near the top. A make scores through ZkScoreControl and plays the smile. A near
 * miss spawns an explosion and the side bounce, then destroys the ball. Every miss plays the cry.
 * Either outcome disarms the ball, so one descent is judged once.
 */
using UnityEngine;

public class ZkBallGoal : MonoBehaviour {
    public ZkScoreControl gZkSc;
    private ZkJokeControl gZkJokeControl;

    public GameObject explosion;


    private bool IsOpenPoint = false;

    void Start() {
        gZkJokeControl = ZkJokeControl.Instance();
        // This overwrites any ZkScoreControl assigned to the public field in the Inspector.
        gZkSc = ZkScoreControl.Instance();
    }
    void OnExplode(int missSide) {
        Quaternion newRotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position + new Vector3(0, 0.4f, -0.5f), newRotation);
        // missSide is set after Instantiate. This still works because the new object's Start,
        // which reads it, runs later, before that object's first Update.
        ZkBallFlickRight.missSide = missSide;
    }

    void Update() {
        OpenPoint();
        Flick();
        DragChange();
    }

    /// <summary>
    /// 监测小球是否掉出落球范围
    /// </summary>
    void OpenPoint() {
        if (gameObject.transform.position.y > 2) {
            IsOpenPoint = true;
        }
    }

    /// <summary>
    /// 改变球的阻力属性，接近筐时阻力置为0
    /// </summary>
    void DragChange() {
        if (gameObject.transform.position.y >= 3.3) {
            gameObject.rigidbody.drag = 0;
        }
    }


    /// <summary>
    /// 判断小球投筐入球还是投失败
    /// </summary>
    void Flick() {
        if (IsOpenPoint) {
            /// <summary>
            /// 获取筐的位置信息
            /// </summary>
            GameObject Basket = GameObject.FindGameObjectWithTag("Basket");
            /// <summary>
            /// 实现入球
            /// </summary>
            if (gameObject.transform.position.y <= 1.1f) {
                if (gameObject.transform.position.y >= 0.9f) {
                    // A make needs x within ±0.5 of the basket. With the basket at x = 0, a ball
                    // at 0.4 scores and a ball at 0.6 misses.
                    if (gameObject.transform.position.x <= (Basket.transform.position.x + 0.5f)) {
                        if (gameObject.transform.position.x >= (Basket.transform.position.x - 0.5f)) {
                            gZkJokeControl.PlaySmile();
                            ZkBasketMove.basketFlag = true;
                            gZkSc.addScore(1);
                            IsOpenPoint = false;
                        }
                    }
                }
            }
            /// <summary>
            /// 实现没入球（没投中）
            /// </summary>
            if (gameObject.transform.position.y <= 1.1f) {
                if (gameObject.transform.position.y >= 0.9f) {
                    // The miss path runs in the same frame only when the make test above failed,
                    // because both share the y band but use opposite x conditions.
                    if (gameObject.transform.position.x > (Basket.transform.position.x + 0.5f) || gameObject.transform.position.x < (Basket.transform.position.x - 0.5f)) {
                        // A near miss on the right lies in [basket, basket + 1.5). Example: basket
                        // at 0, ball at 0.8 gives side 1, and the ball is destroyed.
                        if (gameObject.transform.position.x < (Basket.transform.position.x + 1.5f)) {
                            if (gameObject.transform.position.x >= (Basket.transform.position.x)) {
                                OnExplode(1);
                                Destroy(gameObject);
                            }
                        }
                        // A near miss on the left lies in [basket - 1.5, basket). A ball further
                        // than 1.5 away matches neither side, so it is not destroyed, but it still
                        // gets the cry and is disarmed.
                        if (gameObject.transform.position.x < (Basket.transform.position.x)) {
                            if (gameObject.transform.position.x >= (Basket.transform.position.x - 1.5f)) {
                                OnExplode(3);
                                Destroy(gameObject);
                            }
                        }
                        gZkJokeControl.PlayCry();
                        IsOpenPoint = false;
                    }
                }
            }
        }
    }
}

using UnityEngine;

public class ZkBallCount : MonoBehaviour {
    public UILabel scoreText;
    public int ballScore;

    private ZkScoreControl gZkSc;


    // Use this for initialization
    void Start() {
        gZkSc = ZkScoreControl.Instance();
        // Plain assignment replaces any earlier handler. The bool argument is ignored, and each
        // call adds one point.
        gZkSc.EnemyHandler = addScore;
    }

    // Update is called once per frame
    void Update() {
    }

    void addScore(bool state) {
        Debug.Log("记分");
        ballScore++;
        scoreText.text = string.Empty + ballScore;
    }
}

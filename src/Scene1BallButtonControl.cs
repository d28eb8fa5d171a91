/*
 * Once Buttonable is set true, every frame starts the score label's TweenPosition and disables all
 * three buttons. Setting it false stops this reapplication but re-enables nothing.
 */
using UnityEngine;

public class Scene1BallButtonControl : MonoBehaviour {
    public UIButton button1;
    public UIButton button2;
    public UIButton button3;
    public UILabel scoreText;

    private bool buttonable;

    #region getter and setter
    public bool Buttonable {
        set { buttonable = value; }
    }
    #endregion

    void Start() {

    }

    void Update() {
        EnableButton();
    }

    void EnableButton() {
        if (buttonable) {
            scoreText.GetComponent<TweenPosition>().enabled = true;
            button1.enabled = false;
            button2.enabled = false;
            button3.enabled = false;

        }
    }
}

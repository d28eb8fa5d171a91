/*
 * A click forwards to Scene1Dispatcher.OnButtonClicked1. The dispatcher is looked up on every
 * click.
 */
using UnityEngine;

public class Scene1BallButtonClicked : MonoBehaviour {

    private Scene1Dispatcher gInstance;

    void OnClick() {
        gInstance = Scene1Dispatcher.Instance();
        gInstance.OnButtonClicked1();
    }
}

/*
 * Start builds a SceneEvaluateFactory without storing it. Update does nothing.
 */
using UnityEngine;

public class MainEvaluateLogic : MonoBehaviour {

    void Start() {
        SceneEvaluateFactory sef = new SceneEvaluateFactory();
    }

    void Update() {

    }
}

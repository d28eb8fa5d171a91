/*
 * Start adds OnPlay to the controller's OnPlayClicked, so a play click loads the Prompt level.
 */
using UnityEngine;

public class PlayIntroductionLogic : MonoBehaviour {
    MainPageController gMPController;
    void Start() {
        gMPController = MainPageController.Instance();
        gMPController.OnPlayClicked += OnPlay;
    }
    void OnPlay() {
        Application.LoadLevel("Prompt");
    }
}

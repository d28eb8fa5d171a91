/*
 * On click, fetches the MainPageController and raises OnPlayClicked, which PlayIntroductionLogic
 * handles.
 */
using UnityEngine;

public class OnPlayClick : MonoBehaviour {
    private MainPageController gMainPageController;

    private void OnClick() {
        gMainPageController = MainPageController.Instance();
        gMainPageController.OnPlayClicked();
    }
}

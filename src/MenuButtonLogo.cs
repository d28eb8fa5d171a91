/*
 * A click raises the dispatcher's OnHomeClicked, which MenuButtonLogic handles by loading the Logo
 * level.
 */
using UnityEngine;

public class MenuButtonLogo : MonoBehaviour {
    MenuButtonDispatcher gMenuButtonDispatcher;

    private void Start() {
        gMenuButtonDispatcher = MenuButtonDispatcher.Instance();
    }

    private void OnClick() {
        gMenuButtonDispatcher.OnHomeClicked();
    }
}

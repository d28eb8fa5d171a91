/*
 * A click raises the dispatcher's OnReturnClicked, which MenuButtonLogic handles by loading
 * StateChoose.
 */
using UnityEngine;

public class MenuButtonReturn : MonoBehaviour {
    MenuButtonDispatcher gMenuButtonDispatcher;

    void Start() {
        gMenuButtonDispatcher = MenuButtonDispatcher.Instance();
    }

    private void OnClick() {
        gMenuButtonDispatcher.OnReturnClicked();
    }
}

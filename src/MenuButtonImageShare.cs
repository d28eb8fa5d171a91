/*
 * A click on this object raises the MenuButtonDispatcher's OnImageShare, which MenuButtonLogic
 * sets to ImageShared.
 */
using UnityEngine;

public class MenuButtonImageShare : MonoBehaviour {
    MenuButtonDispatcher gMenuButtonDispatcher;

    private void Start() {
        gMenuButtonDispatcher = MenuButtonDispatcher.Instance();
    }


    private void OnClick() {
        gMenuButtonDispatcher.OnImageShare();
    }
}

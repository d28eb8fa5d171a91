/*
 * Wires the shared dispatcher's menu events to level changes: restart reloads the current scene,
 * return loads StateChoose, home loads Logo. Sharing takes a screenshot with the banner hidden.
 */
using UnityEngine;

public class MenuButtonLogic : MonoBehaviour {

    MenuButtonDispatcher gMenuButtonDispatcher;

    void Start() {
        gMenuButtonDispatcher = MenuButtonDispatcher.Instance();

        gMenuButtonDispatcher.OnRestartClicked += GameRestart;
        gMenuButtonDispatcher.OnReturnClicked += GameReturn;
        gMenuButtonDispatcher.OnHomeClicked += GameGoHome;
        // OnImageShare is assigned rather than added to, so a later assignment replaces this
        // handler.
        gMenuButtonDispatcher.OnImageShare = ImageShared;
    }

    void Update() {
    }

    void GameRestart() {
        System.GC.Collect();

        Application.LoadLevel(SceneGlobal.CurScene.Name);
    }

    void GameReturn() {
        System.GC.Collect();
        Application.LoadLevel("StateChoose");
        AdManager.HideBanner();
    }

    void GameGoHome() {
        System.GC.Collect();
        Application.LoadLevel("Logo");
        AdManager.HideBanner();
    }

    void ImageShared() {
        AdManager.HideBanner();
        StartCoroutine(ShareManager.CutImageShare());
        // StartCoroutine returns at the coroutine's first yield, so the banner comes back before
        // the share coroutine finishes.
        AdManager.ShowBanner();
    }
}

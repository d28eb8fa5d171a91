/*
 * Back2StatePage becomes the main page controller's OnBack2StatePageClicked handler at Start. When
 * it runs, it loads the MainMenu level and calls OnStateStart(false).
 */
using UnityEngine;

//游戏返回游戏模式选择页控制
public class Back2MainLogic : MonoBehaviour {
    MainPageController gMainPageController;

    void Start() {
        gMainPageController = MainPageController.Instance();
        gMainPageController.OnBack2StatePageClicked = Back2StatePage;
    }

    //返回游戏模式选择页
    void Back2StatePage() {
        Application.LoadLevel("MainMenu");
        gMainPageController.OnStateStart(false);
    }

}

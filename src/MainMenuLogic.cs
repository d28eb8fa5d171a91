/*
 * Each public method forwards a main-menu button press to the matching MainPageController
 * callback. The controller is fetched once in Start.
 */
using UnityEngine;

/// <summary>
/// 主菜单逻辑控制
/// </summary>
public class MainMenuLogic : MonoBehaviour {
    private MainPageController gMainPageController;     //引入事件调度器
    private AudioManager gAudioManager;                 //音乐管理器


    void Start() {
        gMainPageController = MainPageController.Instance();
        gAudioManager = AudioManager.Instance;
    }

    //主菜单Item点击事件
    public void GameStart() {
        gMainPageController.OnMainStartClicked();
    }

    //主菜单GameExit点击事件
    public void GameExit() {
        gMainPageController.OnApplicationExit();
    }

    //模式选择页返回主菜单点击事件
    public void StateBack2MainPage() {
        gMainPageController.OnStateBackButtonClicked();
    }

    //返回游戏模式选择页
    public void Back2StatePage() {
        // Back2MainLogic.Start assigns this callback, so it ends in that script's return to
        // MainMenu.
        gMainPageController.OnBack2StatePageClicked();
    }

    //游戏设置点击事件
    public void GameSet() {
        gMainPageController.OnMainSetClicked();

    }

    //友情分享点击事件
    public void MainShare() {
        gMainPageController.OnShareClicked();

    }

    //免费金币事件
    public void FreePage() {

        gMainPageController.OnFreeClicked();
    }

    //关于我们点击事件
    public void AboutPage() {
        gMainPageController.OnAbout();
    }
}

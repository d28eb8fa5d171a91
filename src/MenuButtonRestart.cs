/*
 * Restarts the round once per instance. The first click asks the store to replay, logs any result
 * other than "购买成功", and raises OnRestartClicked after 1s whatever the result.
 */
using UnityEngine;

public class MenuButtonRestart : MonoBehaviour {
    MenuButtonDispatcher gMenuButtonDispatcher;
    bool flag = true;


    void Start() {
        gMenuButtonDispatcher = MenuButtonDispatcher.Instance();
    }


    private void OnClick() {
        // flag is never reset, so later clicks do nothing.
        if (flag) {
            flag = false;
            string isPlay = StoreLogic.Replay();
            if ("购买成功".Equals(isPlay)) {
            }
            else {
                Debug.Log("playAgain FAILED");
            }
            Invoke("RestartGame", 1f);
        }
    }

    void RestartGame() {
        gMenuButtonDispatcher.OnRestartClicked();
    }
}

/*
 * Drives one scene tile in the level-select scroll view. A click on an "open" tile forwards its
 * index to the controller. The unlock button opens a shared dialog. The controller's unlock and
 * cancel callbacks play the unlock animation or close the dialog. Because each tile's Start
 * overwrites those two callbacks, the handlers belong to whichever tile started last. UnlockAnim
 * tears down the lock visuals on a timer, reveals the next tile's button after 0.9s, and persists
 * the unlock after 1s through UnLockData, which reads the static UnLockDialog.index set by
 * UnlockButton.
 */
using UnityEngine;
using System.Collections;

public class ItemClick : MonoBehaviour {
    private int index;                  //item编号暨场景编号

    public GameObject gUnLockDialog;    //解锁弹出框实例
    public AudioClip gUnLockClip;
    private MainPageController gMainPageController;
    private bool IsClickable = false;

    // Shared by all items, since the handlers below belong to the last item to start and must
    // still close the dialog that another item opened.
    static GameObject gUnLockDialogClone;
    string type = "lock";

    AudioManager gAudioManager;

    static bool IsCoinEnough = true;

    void Start() {
        gAudioManager = AudioManager.Instance;

        UISprite uiS = GetComponentInChildren<UISprite>();
        string str = uiS.name.Replace("Scene", string.Empty).Trim();
        // The child sprite's name carries a 1-based number, so "Scene3" gives index 2. A name
        // without a number after "Scene" makes int.Parse throw.
        index = int.Parse(str) - 1;

        gMainPageController = MainPageController.Instance();
        gMainPageController.OnItemUnlockClicked = UnlockAnim;
        gMainPageController.OnItemUnlockCancle = UnLockCancle;
        gameObject.GetComponent<UIDragScrollView>().scrollView = GameObject.Find("ScrollView").GetComponent<UIScrollView>();
    }

    //将要解锁的信息传值
    public void UnlockButton() {
        UnLockDialog.index = index;
        Debug.Log(index);
        gUnLockDialogClone = Instantiate(gUnLockDialog) as GameObject;
    }

    //游戏解锁
    void UnLock() {
        // Unlocking costs 20 coins. The dialog clone is destroyed whether or not the balance was
        // enough.
        if (BillingEntity.Instance().GoldCoinNum >= 20) {
            BillingEntity.Instance().GoldCoinNum -= 20;
            UnlockAnim(SceneGlobal.GetSceneByIndex(index).Index);
        }
        else {
            Debug.Log("余额不足，请充值!");
        }

        Destroy(gUnLockDialogClone);
    }


    //取消解锁
    void UnLockCancle() {
        Destroy(gUnLockDialogClone);
    }

    private void UnLockData() {
        // The scene comes from UnLockDialog.index, the value set by the last UnlockButton call,
        // not from this tile's own index.
        int i = SceneGlobal.GetSceneByIndex(UnLockDialog.index).Index;
        DbData.ChangeCoinNum(BillingEntity.Instance().GoldCoinNum);

        DbData.SetDbType(i, "open");
        // The following scene is marked "buy" only while i is below the scene count, so the last
        // scene has no successor to mark.
        if (i < SceneGlobal.GetAllScenes().Count) {
            DbData.SetDbType(i + 1, "buy");
        }

    }

    private void OnClick() {
        type = SceneGlobal.GetSceneByIndex(index).Type;
        Debug.Log(type);

        // Only tiles whose stored type is exactly "open" forward the click. "lock", "buy" and any
        // other value are ignored.
        if ("open".Equals(type)) {
            IsClickable = true;
        }
        else {
            IsClickable = false;
        }

        if (IsClickable) {
            gMainPageController.OnStateItemClicked(index);
        }
    }

    private void UnlockConfirm(int index) {
        if (IsCoinEnough) {
            string str = StoreLogic.UnlockScene(index);
            // Local data is updated only when the store returns the exact string "true".
            if ("true".Equals(str)) {
                StoreLogic.UpdateData(index);
            }
        }
        else {
            Application.LoadLevel("Store");
        }
    }

    private void UnlockAnim(int index) {
        Debug.Log("anim:" + index);
        if (PrefsUtils.IsPlayAudio()) {
            gAudioManager.PlaySFX2(gUnLockClip, 0f);
        }

        // The scene object is looked up by name with the index exactly as passed. GameObject.Find
        // returns null when no such object exists, and the FindChild chain below then throws.
        GameObject gScene = GameObject.Find("Scene" + index);
        GameObject gLock = gScene.transform.FindChild("Lock").gameObject;
        GameObject gButton = gScene.transform.FindChild("Button").gameObject;

        GameObject gLocki = gLock.transform.FindChild("lock").gameObject;
        GameObject gLeft = gLock.transform.FindChild("LeftLink").gameObject;
        GameObject gRight = gLock.transform.FindChild("RightLink").gameObject;
        GameObject gSmalli = gScene.transform.FindChild("small4s").gameObject;

        gLocki.GetComponent<TweenRotation>().enabled = true;
        gLocki.GetComponent<TweenPosition>().enabled = true;

        gLeft.GetComponent<TweenPosition>().enabled = true;
        gRight.GetComponent<TweenPosition>().enabled = true;

        // The link pieces go at 0.7s and the lock icon at 0.9s, leaving the tweens enabled above
        // time to play. The button and the small4s child go immediately.
        Destroy(gLeft, 0.7f);
        Destroy(gRight, 0.7f);
        Destroy(gLocki, 0.9f);
        Destroy(gButton);
        Destroy(gSmalli);

        StartCoroutine(NextItemToBuy(index + 1));

        // Persisting waits 1s, until after all the delayed Destroy calls above.
        Invoke("UnLockData", 1f);
    }

    IEnumerator NextItemToBuy(int nextIndex) {
        // nextIndex is 1-based and capped at SceneGlobal.sceneNum, so unlocking the final scene
        // reveals nothing.
        if (nextIndex <= SceneGlobal.sceneNum) {
            GameObject gSceneNext = GameObject.Find("Scene" + nextIndex);
            GameObject gButton2 = gSceneNext.transform.FindChild("Button").gameObject;
            yield return new WaitForSeconds(0.9f);
            gButton2.SetActive(true);
        }
    }
}

/*
 * Store and progression logic. Start points StoreDispatcher's buy-coin and remove-ad callbacks
 * here. The static helpers change scene unlock states, the coin balance and Android-side requests.
 * Unlock state is kept in the SceneGlobal entities by UnlockScene and UpdateData, and in DbData
 * rows by PlayScene. Coin changes update BillingEntity.Instance().GoldCoinNum and then persist it
 * with DbData.ChangeCoinNum. Android requests call methods on UnityPlayer's currentActivity
 * through JNI.
 */
using System;
using UnityEngine;

public class StoreLogic : MonoBehaviour 
{
    void Start()
    {
        StoreDispatcher.Instance().OnBuyCoinClicked = BuyGoldCoin;
        StoreDispatcher.Instance().OnRemoveAdClicked = type => RemoveAd(type);
    }

    public static void ShowToast(string tips)
    {
     
    }


    // 通过 unlock 方法得到的 service 值，依据值关闭或打开相应的功能模块
    
    /* 查询场景开放类型*/
    public static String FindSceneState(String sceneName)
    {
        // Scans every entry without stopping, so the last matching Name wins; no match returns an
        // empty string.
        String state = string.Empty;
        for (int i = 0; i < SceneGlobal.GetAllScenes().Count; i++ )
        {
            SceneEntity entity = (SceneEntity)SceneGlobal.GetAllScenes()[i];
            if (sceneName.Equals(entity.Name))
            {
                state = entity.Type;
            }
        }
        return state;
    }

    /*解锁场景*/
    public static String UnlockScene(int sceneIndex)
    {
        // Matches by entity.Index, not list position: the match becomes open and the next entry
        // becomes buy unless the match is last. Example: Index 3 at position 2 opens position 2
        // and marks position 3 buy. The result is the string true or false.
        String value = "false";
        for (int i = 0; i < SceneGlobal.GetAllScenes().Count; i++)
        {
            SceneEntity entity = (SceneEntity)SceneGlobal.GetAllScenes()[i];
            if (entity.Index == sceneIndex)
            {
                // 当前的场景是最后一个场景时的解锁逻辑
                if ((i + 1) >= SceneGlobal.GetAllScenes().Count)
                {
                    ((SceneEntity)SceneGlobal.GetAllScenes()[i]).Type = "open";
                }
                else
                {
                    ((SceneEntity)SceneGlobal.GetAllScenes()[i]).Type = "open";
                    ((SceneEntity)SceneGlobal.GetAllScenes()[i+1]).Type = "buy";
                }
                value = "true";
            }
        }
        Debug.Log("UnlockScene is " + value);
        return value;
    }

    /*刷新数据*/
    public static void UpdateData(int sceneIndex)
    {
        // Reloads every Type first, then gives the matching entry and its successor the same open
        // and buy change; only in-memory entities change.
        SceneGlobal.DataPreload();
        for (int i = 0; i < SceneGlobal.GetAllScenes().Count; i++)
        {
            SceneEntity entity = (SceneEntity)SceneGlobal.GetAllScenes()[i];
            if (sceneIndex == entity.Index)
            {
                if ((i + 1) >= SceneGlobal.GetAllScenes().Count)
                {
                    ((SceneEntity)SceneGlobal.GetAllScenes()[i]).Type = "open";
                }
                else
                {
                    ((SceneEntity)SceneGlobal.GetAllScenes()[i]).Type = "open";
                    ((SceneEntity)SceneGlobal.GetAllScenes()[i + 1]).Type = "buy";
                }
            }
        }
    }
    /*得分记录和分级*/
    public static void PlayScene(int sceneIndex, int sceneScore, int sceneGrade)
    {
        Debug.Log("sceneIndex:" + sceneIndex + " sceneScore:" + sceneScore + " sceneGrade:" + sceneGrade);
        for (int i = 0; i < SceneGlobal.GetAllScenes().Count; i++)
        {
            SceneEntity entity = (SceneEntity)SceneGlobal.GetAllScenes()[i];
            if (sceneIndex == entity.Index)
            {
                Debug.Log(DbData.GetDbHighGrade(sceneIndex));

                // First-S bonus: grade 6 when the stored high grade is not S adds 5 coins, counts
                // one more S in SNum and saves the balance.
                if (!DbData.GetDbHighGrade(sceneIndex).Equals("S") && sceneGrade == 6)
                {
                    GameGrade.coinNum = 5;
                    PlayerPrefs.SetInt("SNum", PlayerPrefs.GetInt("SNum") + 1);
                    BillingEntity.Instance().GoldCoinNum = BillingEntity.Instance().GoldCoinNum + 5;
                    DbData.ChangeCoinNum(BillingEntity.Instance().GoldCoinNum);
                }
                
                //解锁场景
                if (sceneGrade >= 2)
                {
                    //新手专享关卡解锁
                    if (DbData.GetDbType(6).Equals("open")&&PlayerPrefs.GetInt("SNum")>= 5)
                    {
                        // Reached only with grade 2 or more: scene 7 opens once scene 6 is open
                        // and 5 S grades exist; scene 8 becomes buy only when sceneIndex is below
                        // Count - 2.
                        DbData.SetDbType(7, "open");
                        if (sceneIndex < (SceneGlobal.GetAllScenes().Count - 2))
                        {
                            DbData.SetDbType(8,"buy");
                        }
                    }//判断S打开达到5个解锁后续场景
                    // The next scene opens only if it is currently buy, and from scene 6 on it
                    // also needs 5 S grades; the one after it becomes buy. Example with 12 scenes:
                    // sceneIndex 3, grade 2 opens 4 and marks 5 buy; sceneIndex 11 unlocks
                    // nothing.
                    if (sceneIndex < (SceneGlobal.GetAllScenes().Count - 1) && DbData.GetDbType(sceneIndex + 1).Equals("buy"))
                    {
                        if (sceneIndex >= 6)
                        {
                            if (PlayerPrefs.GetInt("SNum") >= 5)
                            {
                                DbData.SetDbType(sceneIndex + 1, "open");
                                if (sceneIndex < (SceneGlobal.GetAllScenes().Count - 2))
                                {
                                    DbData.SetDbType(sceneIndex + 2,"buy");
                                }
                            }
                        }else
                        {
                            DbData.SetDbType(sceneIndex + 1, "open");
                            if (sceneIndex < (SceneGlobal.GetAllScenes().Count - 2))
                            {
                                DbData.SetDbType(sceneIndex + 2,"buy");
                            }
                        }
                    }
                }
                // Stops at the first match, so the bonus and unlocks run at most once per call.
                break;
            }
        }
    }

    // 再次玩游戏的逻辑
    public static String Replay()
    {
        // Charges one coin per replay; callers compare the returned text exactly, so it must stay
        // unchanged.
        String strs;
        if (BillingEntity.Instance().GoldCoinNum >= 1)
        {
            BillingEntity.Instance().GoldCoinNum = BillingEntity.Instance().GoldCoinNum - 1;
            DbData.ChangeCoinNum(BillingEntity.Instance().GoldCoinNum);
            strs = "购买成功";
        }
        else
        {
            strs = "余额不足";
        }
        return strs;
    }

    /*购买金币请求*/
    public static void BuyGoldCoin(float money)
    {
        // The using blocks dispose the JNI references after the amount is passed to onBuyCoin on
        // the current activity.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                Debug.Log("Unity3d：" + money);
                jo.Call("onBuyCoin", money);
            }
        }
    }

    //购买金额到账
    public void GetMoney(string gold)
    {
        // gold must be a whole-number string; int.Parse throws otherwise, leaving the balance
        // unchanged.
        BillingEntity.Instance().GoldCoinNum = BillingEntity.Instance().GoldCoinNum + int.Parse(gold);
        DbData.ChangeCoinNum(BillingEntity.Instance().GoldCoinNum);
    }
    
    /*首充请求是否过期*/
    public static void FirstBuyActivity()
    {
        // GetInt returns 0 for a missing key, so the request is sent until a non-zero value is
        // stored under this key.
        if (PlayerPrefs.GetInt("FirstBuyDialog") == 0)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("onFirstBuy");
                }
            }
        }
    }

    /*新手福利*/

    public static void NewHandAcitvity()
    {
        // Same rule as FirstBuyActivity, keyed on NewHand.
        if (PlayerPrefs.GetInt("NewHand") == 0)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("onNewHand");
                }
            }
        }
    }
    /*静态广告去除*/
    public static String IsRemoveAd()
    {
        String jsonStrs = null;
    	return jsonStrs;
    }

    /*去除静态广告请求*/
    public static String RemoveAd(int type)
    {
        String jsonStrs = null;
        return jsonStrs;
    }

	/*检索当前余额*/
	public static float ServiceFindCoin()
	{
		// OnRemoveAddButton compares this value with prices of 100 and 250.
		return BillingEntity.Instance().GoldCoinNum;
	}


	// 平台操作
	public static string InvokeJNI(string clazzName, object obj)
	{
        string code = null;
        return null;
	}


}

/*
 * Handles the two ad-removal buttons. The clicked object's name picks the plan: Button1Month costs
 * 100 coins (type 1) and ButtonForever costs 250 (type 2). The balance decides which prompt
 * ShowAlertDialog gets. UnlockConfirm later sends the stored type to
 * StoreDispatcher.OnRemoveAdClicked.
 */
using UnityEngine;


public class OnRemoveAddButton : MonoBehaviour
{
    private StoreDispatcher gSDispatcher;
    /// <summary>
    /// Static, so every instance shares the object of whichever instance started last.
    /// </summary>
    static GameObject mGameObject = null;
    static int mType;
    bool IsCoinEnough = true;

    void Start()
    {
        gSDispatcher = StoreDispatcher.Instance();
        mGameObject = this.gameObject;
    }

    void OnClick()
    {   
        Debug.Log("Name : " + mGameObject.name);
        float coinNum = StoreLogic.ServiceFindCoin();
        // A recognised name with too few coins falls through to the top-up prompt, e.g. 120 coins
        // on ButtonForever.
        if ("Button1Month".Equals(this.gameObject.name) && coinNum>= 100.0F)
        {
           mType = 1;
           IsCoinEnough = true;
           ShowAlertDialog("是否确认支付？", mGameObject.name);
           
        }else if("ButtonForever".Equals(this.gameObject.name) && coinNum>= 250.0F)
        {
            mType = 2;
            IsCoinEnough = true;
            ShowAlertDialog("是否确认支付？", this.gameObject.name);
        }else
        {
            IsCoinEnough =false;
            ShowAlertDialog("金币不足，是否充值？", this.gameObject.name);
        }
    }

    public static void ShowAlertDialog(string tips, string name)
    {
      
    }

    void UnlockCancel(string param)
    {
        Debug.Log("Cancel  " + param);
    }
    void UnlockConfirm(string param)
    {
        gSDispatcher.OnRemoveAdClicked(mType);
    }
    
}

/*
 * Turns a click on a coin-pack button into a purchase: the object's name is parsed as the amount
 * and sent to StoreDispatcher.OnBuyCoinClicked.
 */
using System;
using UnityEngine;

public class OnBuyButton : MonoBehaviour
{
    private StoreDispatcher gSDispatcher;
    static GameObject mGameObject = null;
    static int mMoney;

    void Start()
    {
        gSDispatcher = StoreDispatcher.Instance();
        mGameObject = this.gameObject;
    }

    void OnClick()
    {
        String name = this.gameObject.name;
        // int.Parse throws if the trimmed name is not a whole number.
        mMoney = int.Parse(name.Trim());
        UnlockConfirm(name);
    }

    void UnlockCancel(string param)
    {
        Debug.Log("Cancel  " + param);
    }
    void UnlockConfirm(string param)
    {
        gSDispatcher.OnBuyCoinClicked(mMoney);
    }
}

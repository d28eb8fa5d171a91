/*
 * Rewrites the attached UILabel every frame with the coin balance from StoreLogic.
 */
using System;
using UnityEngine;

public class OnStoreCoins : MonoBehaviour 
{
    void Update()
    {
        String ownCoin = StoreLogic.ServiceFindCoin() + string.Empty;
        this.gameObject.GetComponent<UILabel>().text = ownCoin;
    }
}

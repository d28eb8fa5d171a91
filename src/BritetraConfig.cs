/// <summary>
/// String keys matching the PlayerPrefs keys that StoreLogic checks before its Android requests.
/// </summary>
public class BritetraConfig
{
    //续充活动
    public const string FirstBuy = "FirstBuyDialog";
    //新手福利
    public const string NewHand = "NewHand";
}

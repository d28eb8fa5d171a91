/*
 * On click, fetches the MzbxsDispatcher singleton and reports a middle-door click.
 */
using UnityEngine;
/// <summary>
/// 中间的门被点击
/// </summary>
public class OnMiddleClicked : MonoBehaviour
{
    private MzbxsDispatcher gMzbxsDispatcher;

    void OnClick()
    {
        gMzbxsDispatcher = MzbxsDispatcher.Instance();
        gMzbxsDispatcher.OnMiddleClicked();
    }
}

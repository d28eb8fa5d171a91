/*
 * On click, fetches the MzbxsDispatcher singleton and reports a right-door click.
 */
using UnityEngine;

/// <summary>
/// 右面的门被点击
/// </summary>
public class OnRightClicked : MonoBehaviour 
{
    private MzbxsDispatcher gMzbxsDispatcher;

    void OnClick()
    {
        gMzbxsDispatcher = MzbxsDispatcher.Instance();
        gMzbxsDispatcher.OnRightClicked();
    }
}

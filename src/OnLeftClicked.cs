/*
 * On click, fetches the MzbxsDispatcher singleton and reports a left-door click.
 */
using UnityEngine;

/// <summary>
/// 左面的门被点击
/// </summary>
public class OnLeftClicked : MonoBehaviour 
{
    private MzbxsDispatcher gMzbxsDispatcher;
    
    void OnClick()
    {
        gMzbxsDispatcher = MzbxsDispatcher.Instance();
        gMzbxsDispatcher.OnLeftClicked();
    }
}

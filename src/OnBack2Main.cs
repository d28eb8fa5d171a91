/*
 * On click, hides the banner ad and loads the StateChoose scene.
 */
using UnityEngine;

/// <summary>
/// 按下backkey事件
/// </summary>
public class OnBack2Main : MonoBehaviour 
{

    void OnClick()
    {
        AdManager.HideBanner();
        Application.LoadLevel("StateChoose");
        
    }

}

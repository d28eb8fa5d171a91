/*
 * Swaps the Background sprite to the one named by Name.
 */
using UnityEngine;
public class ReadyGo : MonoBehaviour
{
    public UISprite Background;
    public string Name;
    
    public void ChangeBackground()
    {
        Background.spriteName = Name;
    }
}

using UnityEngine;
/// <summary>
/// onclik
/// </summary>
public class OnPlayClicked : MonoBehaviour
{
    private MainPageController gMPController;//MainPageController

	// Use this for initialization
    void Start()
    {
        gMPController = MainPageController.Instance();
      
    }

    void OnClick()
    {
        // Start must have run before a click, or gMPController is null.
        gMPController.OnPlayClicked();
    }
}

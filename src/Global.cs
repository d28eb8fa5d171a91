/*
 * Forwards each Escape key press (the Android back button) to MainPageController.OnBackKeyDown,
 * using the instance cached in Start.
 */
using UnityEngine;

public class Global : MonoBehaviour 
{
    private MainPageController gMainPageController;

	void Start ()
    {
        gMainPageController = MainPageController.Instance();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("返回点击！");
            gMainPageController.OnBackKeyDown();
        }
    }
}

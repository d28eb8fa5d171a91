using UnityEngine;

public class Back2Logo : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{
	
	}

    /// <summary>
    /// 返回logo
    /// </summary>
    void OnClick()
    {
        // Loads the "Logo" scene synchronously, replacing the current scene.
        Application.LoadLevel("Logo");
    }

}

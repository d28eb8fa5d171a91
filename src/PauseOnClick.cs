/*
 * Pauses play: disables the pause button, spawns the pause page, then freezes time a moment later.
 */
using UnityEngine;

public class PauseOnClick : MonoBehaviour 
{
    public GameObject gPausePage;
    private GameObject gPausePageClone;

	// Use this for initialization
	void Start ()  {
	}

    // Update is called once per frame
    void Update() {  }

    public void OnPauseClicked()
    {
        GameObject button = GameObject.Find("PauseButton");
        button.GetComponent<UIButton>().enabled = false;
        gPausePageClone = Instantiate(gPausePage) as GameObject;
        // The short delay lets the pause page appear before Time.timeScale drops to 0.
        Invoke("Pause", 0.05f);
    }

    void Pause() 
    {
        Time.timeScale = 0.0f;
    }
}

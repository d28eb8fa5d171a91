using UnityEngine;

public class UnEnoughCoinDialog : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// isStore stays true while this dialog is open. ClickNo clears it; going to the store
		// leaves it set.
		RestartInGame.isStore = true ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ClickNo(){
		RestartInGame.isStore = false;
		Destroy (gameObject);
	}

	public void clickYes(){
		Application.LoadLevel ("Store");
	}

}

/*
 * Relays this object's OnClick message to Scene2Dispatcher's button-clicked handler.
 */
using UnityEngine;

public class ButtonOnclicked : MonoBehaviour {

	private Scene2Dispatcher gInstance;
	
	private void OnClick()
	{
		gInstance = Scene2Dispatcher.Instance ();

		gInstance.OnButtonClicked ();
	}




}

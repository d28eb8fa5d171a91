/*
 * Relays OnClick to Scene6Dispatcher's second button delegate, which Scene6CreateCoin sets to
 * CreateCoin2.
 */
using UnityEngine;

public class Scene6CoinButton2Clicked : MonoBehaviour {
	
	private Scene6Dispatcher gInstance;
	
	private void OnClick()
	{
		gInstance = Scene6Dispatcher.Instance ();
		
		gInstance.OnButtonClicked2 ();
	}


}

/*
 * Relays OnClick to Scene5Dispatcher's second button handler, looking the dispatcher up on each
 * click.
 */
using UnityEngine;

public class Scene5Button2Clicked : MonoBehaviour
{
	private Scene5Dispatcher gScene5Dispatcher;
	
	private void OnClick()
	{
		gScene5Dispatcher = Scene5Dispatcher.Instance ();
		
		gScene5Dispatcher.OnButtonClicked2 ();
	}

}

using UnityEngine;

public class Scene4OnClick : MonoBehaviour
{
		private Scene4Dispatcher gS4Dispatcher;
		// Use this for initialization
		void Start ()
		{
				gS4Dispatcher = Scene4Dispatcher.Instance ();		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnClick ()
		{
		}

		/// <summary>
		/// Forwards press state to the hub; throws if no listener is assigned or no
		/// Scene4Dispatcher was found in Start.
		/// </summary>
		void OnPress (bool isPressed)
		{
				gS4Dispatcher.OnGameControlPressed (isPressed);
		}
}

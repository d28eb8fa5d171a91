/*
 * Stores three button-click listeners for the fifth scene and hands out the scene's dispatcher
 * through a cached Instance lookup.
 */
using UnityEngine;

public class Scene5Dispatcher : MonoBehaviour
{
	
		private static Scene5Dispatcher gInstance = null;

		/// <summary>
		/// Returns null when no Scene5Dispatcher is active in the loaded scene.
		/// </summary>
		public static Scene5Dispatcher Instance ()
		{
				if (gInstance == null)
						gInstance = (Scene5Dispatcher)FindObjectOfType (typeof(Scene5Dispatcher));
		
				return gInstance;
		}

		public delegate void Scene5Delegate ();
		
		private Scene5Delegate gScene5DelegateHandler;	
	
		/// <summary>
		/// All three button properties share this type but keep separate fields, so each button's
		/// listener is set independently.
		/// </summary>
		public delegate void OnButtonClickedDelegate ();
	
	
	
		public OnButtonClickedDelegate OnButtonClicked1 {
				get { return OnButton1ClickedListener; }
				set { OnButton1ClickedListener = value; }
		}
	
		private OnButtonClickedDelegate OnButton1ClickedListener;
	
		public OnButtonClickedDelegate OnButtonClicked2 {
				get { return OnButton2ClickedListener; }
				set { OnButton2ClickedListener = value; }
		}	
	
		private OnButtonClickedDelegate OnButton2ClickedListener;
	
	
		public OnButtonClickedDelegate OnButtonClicked3 {
				get { return OnButton3ClickedListener; }
				set { OnButton3ClickedListener = value; }
		}	
	
		private OnButtonClickedDelegate OnButton3ClickedListener;
		
	
}

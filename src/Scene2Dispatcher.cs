/*
 * Holds a button-click listener and a score listener for the second scene. The score is passed as
 * a string, so producers format it before invoking.
 */
using UnityEngine;

public class Scene2Dispatcher : MonoBehaviour
{

		private static Scene2Dispatcher gInstance = null;
	
		public static Scene2Dispatcher Instance ()
		{
				if (gInstance == null)
						gInstance = (Scene2Dispatcher)FindObjectOfType (typeof(Scene2Dispatcher));
		
				return gInstance;
		}

		public delegate void OnButtonClickedDelegate ();



		public OnButtonClickedDelegate OnButtonClicked {
				get { return OnButtonClickedListener; }
				set { OnButtonClickedListener = value; }
		}
	
		private OnButtonClickedDelegate OnButtonClickedListener;

		/// <summary>
		/// Takes the score already converted to text, e.g. an int 120 passed as "120".
		/// </summary>
		public delegate void OnSetScoreDelegate (string score);
		


		public OnSetScoreDelegate OnSetScore {
				get { return OnSetScoreListener;}
				set { OnSetScoreListener = value; }
		}
		
		private OnSetScoreDelegate OnSetScoreListener;

		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}


}

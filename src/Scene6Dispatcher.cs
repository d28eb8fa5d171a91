/*
 * Collects the sixth scene's callbacks: two button clicks, a parameterless number-change signal,
 * and a score listener that takes the score as a string. Instance finds the dispatcher and caches
 * it.
 */
using UnityEngine;

public class Scene6Dispatcher : MonoBehaviour
{

		private static Scene6Dispatcher gInstance = null;
	
		public static Scene6Dispatcher Instance ()
		{
				if (gInstance == null)
						gInstance = (Scene6Dispatcher)FindObjectOfType (typeof(Scene6Dispatcher));
		
				return gInstance;
		}		
	
	
	
		public delegate void OnButtonClickedDelegate ();
		
		/// <summary>
		/// Passes no arguments, so listeners get no value with the signal itself.
		/// </summary>
		public delegate void OnChangeNumDelegate ();
		
		
		public OnChangeNumDelegate OnChangeNum {
				get { return OnChangeNumListener; }
				set { OnChangeNumListener = value; }
		}	
	
		private OnChangeNumDelegate OnChangeNumListener;	
	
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
	
		
		/// <summary>
		/// The score arrives as text, so the invoking code does any formatting, e.g. 45 passed as
		/// "45".
		/// </summary>
		public delegate void OnScene6SetScoreDelegate (string score);



		public OnScene6SetScoreDelegate OnScene6SetScore {
				get { return OnSetScoreListener;}
				set { OnSetScoreListener = value; }
		}
		
		private OnScene6SetScoreDelegate OnSetScoreListener;



}

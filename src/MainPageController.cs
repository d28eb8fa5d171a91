/*
 * Acts as a hub for the main page: UI handlers and page logic meet here by assigning and invoking
 * delegate properties instead of referencing each other. Each property only reads or replaces a
 * private delegate field, so assigning with = drops any earlier listener, while += through the
 * property adds one. Invoking a property that nothing has assigned throws NullReferenceException,
 * so callers check for null first. Instance returns the controller found in the loaded scene and
 * caches it in a static field.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class MainPageController : MonoBehaviour
{
		/// <summary>
		/// Carries an int index for the item whose unlock was clicked. OnUnlockComplete uses the
		/// same int shape.
		/// </summary>
		public delegate void OnItemUnlockClickedDelegate (int index);
		
		public OnItemUnlockClickedDelegate OnItemUnlockClicked {
				get { return this.gOnItemUnlockClickedListener; }
				set { this.gOnItemUnlockClickedListener = value; }
		}
		
		private OnItemUnlockClickedDelegate gOnItemUnlockClickedListener;
		
		public delegate void OnItemUnlockCancleDelegate ();
		
		public OnItemUnlockCancleDelegate OnItemUnlockCancle {
				get { return this.gOnItemUnlockCancleListener; }
				set { this.gOnItemUnlockCancleListener = value; }
		}
		
		private OnItemUnlockCancleDelegate gOnItemUnlockCancleListener;
		
		public delegate void OnUnlockCompleteDelegate (int index);
		
		public OnUnlockCompleteDelegate OnUnlockComplete {
				get { return this.gOnUnlockCompleteListener; }
				set { this.gOnUnlockCompleteListener = value; }
		}
		
		private OnUnlockCompleteDelegate gOnUnlockCompleteListener;
		
		public delegate void OnAboutDelegate ();
		
		public OnAboutDelegate OnAbout {
				get { return this.gOnAboutListener; }
				set { this.gOnAboutListener = value; }
		}

		private OnAboutDelegate gOnAboutListener;
		
		
		/// <summary>
		/// The property for this delegate is named OnMainStartClicked rather than after the
		/// delegate type. OnMainSetClicked and OnShareClicked follow the same naming.
		/// </summary>
		public delegate void OnStartButtonClickedDelegate ();
		
		public OnStartButtonClickedDelegate OnMainStartClicked {
				get { return this.gOnStartButtonClickedListener; }
				set { this.gOnStartButtonClickedListener = value; }
		}
		
		private OnStartButtonClickedDelegate gOnStartButtonClickedListener;
		
		public delegate void OnSetButtonClickedDelegate ();
		
		public OnSetButtonClickedDelegate OnMainSetClicked {
				get { return this.gOnSetButtonClickedListener; }
				set { this.gOnSetButtonClickedListener = value; }
		}
		
		private OnSetButtonClickedDelegate gOnSetButtonClickedListener;
		
		public delegate void OnShareButtonClickedDelegate ();
		
		public OnShareButtonClickedDelegate OnShareClicked {
				get { return this.gOnShareButtonClickedListener; }
				set { this.gOnShareButtonClickedListener = value; }
		}
		
		private OnShareButtonClickedDelegate gOnShareButtonClickedListener;
		
		public delegate void OnFreeButtonClickedDelegate ();
		
		public OnFreeButtonClickedDelegate OnFreeClicked {
				get { return this.gOnFreeButtonClickedListener; }
				set { this.gOnFreeButtonClickedListener = value; }
		}
		
		private OnFreeButtonClickedDelegate gOnFreeButtonClickedListener;
		
		public delegate void OnStateStartDelegate (bool isBack);
		
		public OnStateStartDelegate OnStateStart {
				get { return this.gOnStateStartListener; }
				set { this.gOnStateStartListener = value; }
		}
		
		private OnStateStartDelegate gOnStateStartListener;
		
		/// <summary>
		/// The property is named OnStateItemClicked although the delegate type says Selected. Both
		/// carry an int index.
		/// </summary>
		public delegate void OnStateItemSelectedDelegate (int index);

		public OnStateItemSelectedDelegate OnStateItemClicked {
			get { return this.gOnStateItemSelectedListener; }
			set { this.gOnStateItemSelectedListener = value; }
		}
		private OnStateItemSelectedDelegate gOnStateItemSelectedListener;

		public delegate void OnStateBackButtonClickedDelegate ();
		
		public OnStateBackButtonClickedDelegate OnStateBackButtonClicked {
			get { return this.gOnStateBackButtonClickedListener; }
			set { this.gOnStateBackButtonClickedListener = value; }
		}

		private OnStateBackButtonClickedDelegate gOnStateBackButtonClickedListener;
		
		public delegate void OnBack2StatePageClickedDelegate ();

		public OnBack2StatePageClickedDelegate OnBack2StatePageClicked {
			get { return this.gOnBack2StatePageClickedListener; }
			set { this.gOnBack2StatePageClickedListener = value; }
		}

		private OnBack2StatePageClickedDelegate gOnBack2StatePageClickedListener;
		
		public delegate void OnPlayClickedDelegate ();

		public OnPlayClickedDelegate OnPlayClicked {
			get { return this.gOnPlayClickedListener; }
			set { this.gOnPlayClickedListener = value; }
		}

		private OnPlayClickedDelegate gOnPlayClickedListener;
		
		
		public delegate void OnBackKeyDownDelegate();

		public OnBackKeyDownDelegate OnBackKeyDown {
			get { return this.gOnBackKeyDownListener; }
			set { this.gOnBackKeyDownListener = value; }
		}
		
		private OnBackKeyDownDelegate gOnBackKeyDownListener;

		/// <summary>
		/// Cached result of the scene search. Unity's overloaded null check reports a destroyed
		/// controller as null, so after a scene change Instance searches again.
		/// </summary>
		private static MainPageController gInstance;

		/// <summary>
		/// Returns null if no MainPageController is active in the loaded scenes, since
		/// FindObjectOfType finds only active objects.
		/// </summary>
		public static MainPageController Instance ()
		{			
				if (gInstance == null)
						gInstance = (MainPageController)FindObjectOfType (typeof(MainPageController));
			return gInstance;
		}
		
		/// <summary>
		/// Listener for application exit. Like the others, it is only stored here and must be
		/// invoked by other code.
		/// </summary>
		public delegate void OnApplicationExitDelegate();

		public OnApplicationExitDelegate OnApplicationExit {
			get { return this.gOnApplicationExitListener; }
			set { this.gOnApplicationExitListener = value; }
		}
		private OnApplicationExitDelegate gOnApplicationExitListener;
}

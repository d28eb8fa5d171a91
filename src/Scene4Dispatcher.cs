/*
 * Routes the fourth scene's game events between components: game over, control click, control
 * press state, score increase and fish death. Each property stores a single delegate, so a plain
 * assignment replaces the previous handler. Instance locates the scene's dispatcher once and
 * caches it.
 */
using UnityEngine;

public class Scene4Dispatcher : MonoBehaviour
{

		private static Scene4Dispatcher gInstance = null;
	
		public static Scene4Dispatcher Instance ()
		{
				if (gInstance == null)
						gInstance = FindObjectOfType (typeof(Scene4Dispatcher)) as Scene4Dispatcher;
		
				return gInstance;
		}

		public delegate void OnGameOverDelegate ();
		
		public OnGameOverDelegate OnGameOver {
				get { return this.gOnGameOverHandler; }
				set { this.gOnGameOverHandler = value; }
		}
		
		/// <summary>
		/// Invoking OnGameOver while this field is null throws NullReferenceException.
		/// </summary>
		private OnGameOverDelegate gOnGameOverHandler;
		
		public delegate void OnGameControlClickedDelegate ();

		public OnGameControlClickedDelegate OnGameControlClicked {
				get { return this.gOnGameControlClickedHandler;}
				set { this.gOnGameControlClickedHandler = value;}
		}

		private OnGameControlClickedDelegate gOnGameControlClickedHandler;
		
		/// <summary>
		/// Receives true when the control is pressed and false when it is released. Scene4OnClick
		/// forwards Unity's OnPress flag here.
		/// </summary>
		public delegate void OnGameControlPressedDelegate (bool isPressed);
		
		public OnGameControlPressedDelegate OnGameControlPressed {
				get { return this.gOnGameControlPressedHandler;}
				set { this.gOnGameControlPressedHandler = value;}
		}
		
		private OnGameControlPressedDelegate gOnGameControlPressedHandler;
		
		public delegate void OnScoreIncreaseDelegate ();
		
		public OnScoreIncreaseDelegate OnScoreIncrease {
				get { return this.gOnScoreIncreaseHandler; }
				set { this.gOnScoreIncreaseHandler = value; }
		}
		private OnScoreIncreaseDelegate gOnScoreIncreaseHandler;
		
		public delegate void OnFishDeadDelegate ();
		
		public OnFishDeadDelegate OnFishDead {
				get { return this.gOnFishDeadHandler; }
				set { this.gOnFishDeadHandler = value; }
		}
		private OnFishDeadDelegate gOnFishDeadHandler;

}

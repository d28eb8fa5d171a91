/*
 * Holds the fourth scene's game flags and score in one lazily created object.
 */
using UnityEngine;

public class Scene4State: MonoBehaviour
{
		public static Scene4State mInstance;	
		public bool IsDestroy = false;
		public bool IsGameOver = false;
		
		private int gScore;
		
		/// <summary>
		/// Creates a new "_GameState" object with this component when none is cached. It never
		/// searches the scene for an existing one.
		/// </summary>
		public static Scene4State Instance{
				get {
						if (mInstance == null) {
								GameObject temp = new GameObject (){
										name = "_GameState"
								};
								mInstance = temp.AddComponent<Scene4State> ();
						}	
						return mInstance; 
				}
		}
		
		public int Score {
				get{ return gScore; }
				set { gScore = value; }
		}
}

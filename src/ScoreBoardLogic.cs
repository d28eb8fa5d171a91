using UnityEngine;

public class ScoreBoardLogic : MonoBehaviour
{

		public UILabel gUILabel;
		private Scene4Dispatcher gS4Dispatcher;

		private int gScore;

		// Use this for initialization
		void Start ()
		{

		}
	
		private void  ScoreIncrease ()
		{
				Debug.Log ("Score:  " + gScore);
		}

		// Update is called once per frame
		void Update ()
		{
				// Reads the shared score every frame rather than listening for changes.
				gUILabel.text = string.Empty + Scene4State.Instance.Score;
		}
}

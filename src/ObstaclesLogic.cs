using UnityEngine;

/// <summary>
/// Holds rock and stone references only; it has no behaviour of its own.
/// </summary>
public class ObstaclesLogic : MonoBehaviour
{
		public GameObject gRock;
		public GameObject gStone;

		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
}

using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
public class StoneTop : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		/// <summary>
		/// Logs only; death handling lives in Fish.
		/// </summary>
		void OnTriggerEnter (Collider collision)
		{
				Debug.Log ("Stone OnTriggerEnter");
		}
}

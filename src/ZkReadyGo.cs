using UnityEngine;

public class ZkReadyGo : MonoBehaviour
{
		public GameObject gReady;
		public GameObject gGo;
	
		// Use this for initialization
		void Start ()
		{
				// Swaps Ready for Go after 1 second.
				Invoke("ZkReadyGoChage",1);


		}
	

		private void ZkReadyGoChage()
		{
				gReady.SetActive(false);
				gGo.SetActive(true);
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}

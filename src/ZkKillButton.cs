/*
 * Routes three buttons to the shared kill-pests slot on ZkDc. It also registers itself as the
 * display for the time count, which it writes into gTextTime.
 */
using UnityEngine;

public class ZkKillButton : MonoBehaviour
{
		public UILabel gTextTime;
		private ZkDc gZkDc;
		private int gUseTimeNum;
	
		// Use this for initialization
		void Start ()
		{
				gZkDc = ZkDc.Instance ();
				gZkDc.Aticle3ShowTimeHandler = ZkKillPageShowTime;
				gZkDc.Aticle3ShowProgressHandler = ZkKillPageShowProgress;
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		void ZkKillButton1 ()
		{
				Debug.Log ("ZkKillButton1 onclik");
				// The slot is invoked directly, so a handler such as ZkPestsManage's must be
				// assigned before any button is pressed.
				gZkDc.KillPestsHandler ();
		}

		void ZkKillButton2 ()
		{
				Debug.Log ("ZkKillButton2 onclik");
				gZkDc.KillPestsHandler ();
		}

		void ZkKillButton3 ()
		{
				Debug.Log ("ZkKillButton3 onclik");
				gZkDc.KillPestsHandler ();
		}

		void ZkKillPageShowProgress (int progress)
		{
		
		}

		void ZkKillPageShowTime (int times)
		{
				gTextTime.text = string.Empty + times;
		}

}

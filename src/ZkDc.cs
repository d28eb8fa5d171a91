/*
 * A scene-wide hub of single-slot callbacks. Components find it through Instance and assign
 * handlers to its properties, and other components invoke those handlers. Each setter replaces the
 * stored delegate rather than adding to it, so a slot keeps only the handler assigned last.
 */
using UnityEngine;

public class ZkDc : MonoBehaviour
{
		//game start handler
		public delegate void Aticle2Delegate ();
		private Aticle2Delegate gAticle2DelegateHandler;

		//game start handler
		public delegate void Scene5Delegate ();
		private Scene5Delegate gScene5DelegateHandler;

		//game back to mainMenu handler
		public delegate void ZkMainBackDelegate ();
		private ZkMainBackDelegate gZkMainBackDelegateHandler;

		public delegate void EnemyDelegate (bool isDead);
		private EnemyDelegate gEnemyHandler;

		public delegate void KillPestsDelegate ();
		private KillPestsDelegate gKillPestsHandler;

		/// <summary>
		/// StartGameHandler has the Aticle3Delegate type but is a slot of its own, separate from
		/// Aticle3StartGameHandler.
		/// </summary>
		private Aticle3Delegate gStartGameHandler;

		public delegate void Aticle3Delegate ();
		private Aticle3Delegate gAticle3StartGameHandler;
		private Aticle3Delegate gAticle3StartTimingHandler;
		private Aticle3Delegate gAticle3EndTimingHandler;
		private Aticle3Delegate gAticle3PressOutHandler;

		public delegate void Aticle3ShowTimeDelegate (int num);
		private Aticle3ShowTimeDelegate gAticle3ShowTimeHandler;

		public delegate void Aticle3ShowProgressDelegate (int progress);
		private Aticle3ShowProgressDelegate gAticle3ShowProgressHandler;

		static ZkDc gUIInstance;

		/// <summary>
		/// Searches with FindObjectOfType on the first call and caches the result. It returns null
		/// if the scene holds no instance. A destroyed cached instance compares equal to null under
		/// Unity's equality rules, so a later call searches again.
		/// </summary>
		public static ZkDc Instance ()
		{
				if (gUIInstance == null) {
						gUIInstance = (ZkDc)FindObjectOfType (typeof(ZkDc));
				}
		
				return gUIInstance;
		}
		
		/// <summary>
		/// Getters hand back the stored delegate as is; it stays null until some component assigns
		/// it.
		/// </summary>
		public ZkMainBackDelegate ZkBack2MainMenu {
				get { return gZkMainBackDelegateHandler; }
				set { gZkMainBackDelegateHandler = value; }
		}
		
		public Aticle2Delegate ZkP2StartGame {
				get { return gAticle2DelegateHandler; }
				set { gAticle2DelegateHandler = value; }
		}

		public Scene5Delegate Scene5StartGame {
				get { return gScene5DelegateHandler; }
				set { gScene5DelegateHandler = value; }
		}

		public KillPestsDelegate KillPestsHandler {
				get { return gKillPestsHandler; }
				set { gKillPestsHandler = value; }
		}

		public EnemyDelegate EnemyHandler {
				get { return gEnemyHandler; }
				set { gEnemyHandler = value; }
		}
	
		public Aticle3Delegate StartGameHandler {
				get { return gStartGameHandler; }
				set { gStartGameHandler = value; }
		}
		public Aticle3Delegate Aticle3StartTimingHandler {
				get { return gAticle3StartTimingHandler; }
				set { gAticle3StartTimingHandler = value; }
		}
		public Aticle3Delegate Aticle3EndTimingHandler {
				get { return gAticle3EndTimingHandler; }
				set { gAticle3EndTimingHandler = value; }
		}
		public Aticle3Delegate Aticle3PressOutHandler {
				get { return gAticle3PressOutHandler; }
				set { gAticle3PressOutHandler = value; }
		}
		public Aticle3Delegate Aticle3StartGameHandler {
				get { return gAticle3StartGameHandler; }
				set { gAticle3StartGameHandler = value; }
		}

		public Aticle3ShowTimeDelegate Aticle3ShowTimeHandler {
				get { return gAticle3ShowTimeHandler; }
				set { gAticle3ShowTimeHandler = value; }
		}

		public Aticle3ShowProgressDelegate Aticle3ShowProgressHandler {
				get { return gAticle3ShowProgressHandler; }
				set { gAticle3ShowProgressHandler = value; }
		}
		void Start ()
		{
		
		}
		
		void Update ()
		{
		
		}
}

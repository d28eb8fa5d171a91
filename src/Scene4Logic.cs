/*
 * Runs one round of the scene. On Start it resets Scene4State, subscribes to the dispatcher's
 * game-over and fish-dead events, and shows the ready-go prefab for 3 seconds with the UI button
 * disabled; it then spawns the fish and backgrounds. Fish death plays the background animation.
 * Game over records the score, saves a new high score and loads the Grade scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using System;

public class Scene4Logic : MonoBehaviour
{
		public GameObject gReadyGo;
		public GameObject gUIRoot;
		public GameObject gFish;
		public GameObject gBackgrounds;
		public tk2dSpriteAnimator gBgAmin;

		private GameObject gReadyGoPrefab;
		private GameObject gUIRootPrefab;
		private GameObject gFishPrefab;
		private GameObject gBackgroundsPrefab;
		private UIButton gUIButtonPrefab;

		private Scene4Dispatcher gS4Dispatcher;

		private SceneEntity gScene;

		private AsyncOperation async;

		// Use this for initialization
		void Start ()
		{
				GameRestart ();
		}

		private void GameRestart ()
		{
				gScene = SceneGlobal.CurScene;
				gS4Dispatcher = Scene4Dispatcher.Instance ();
				gS4Dispatcher.OnGameOver += EndGame;
				gS4Dispatcher.OnFishDead += FishDead;
				Scene4State.Instance.Score = 0;
				Scene4State.Instance.IsDestroy = false;
				Instantiate (Resources.Load ("Prefab/Common/RestartRoot"));

				gUIRootPrefab = Instantiate (gUIRoot) as GameObject;
				gUIButtonPrefab = gUIRootPrefab.GetComponent<UIButton> ();
				if (gUIButtonPrefab != null) {
						gUIButtonPrefab.isEnabled = false;
				}

				gReadyGoPrefab = Instantiate (gReadyGo) as GameObject;
				// The prompt is destroyed after the same 3 seconds at which InitGameObject runs,
				// so the fish appears as the prompt vanishes.
				Destroy (gReadyGoPrefab, 3f);
				Invoke ("InitGameObject", 3);
		}

		void InitGameObject ()
		{
				if (gUIButtonPrefab != null) {
						gUIButtonPrefab.isEnabled = true;
				}

				gFishPrefab = Instantiate (gFish) as GameObject;
				gBackgroundsPrefab = Instantiate (gBackgrounds) as GameObject;
		}

		private void FishDead ()
		{
				gBgAmin.Play ();
		}

		private void EndGame ()
		{
				// Setting IsDestroy first stops floor scrolling and fish input before the
				// coroutine resumes.
				Scene4State.Instance.IsDestroy = true;
				StartCoroutine (GameOver ());
		}

		//处理游戏结束的逻辑
		private IEnumerator GameOver ()
		{
				// Yielding a zero-second wait defers the rest of the coroutine by at least one
				// frame.
				yield return new WaitForSeconds (0);
				Scene4State.Instance.IsGameOver = true;
				gScene.OwnScore = Scene4State.Instance.Score;
				//临时保存分数
				StoreLogic.PlayScene (gScene.Index, gScene.OwnScore, gScene.EvaluateGrade (gScene.OwnScore));
				// A stored high score of 0 or less counts as no record, so the first finished
				// round with a stored value of 0 or less is saved as a new record.
				if (gScene.HighScore < gScene.OwnScore || gScene.HighScore <= 0) {
						gScene.HighScore = gScene.OwnScore;
						GameGrade.isNewRecode = true;
						DbData.SaveToDB (gScene.Index, gScene.HighScore, gScene.OwnScore, gScene.EvaluateGrade (gScene.HighScore));
				}
				gBgAmin.Stop ();
				Evaluate ();
		}


//  Evaluate the grade of the performance
		private void Evaluate ()
		{
				Grade();
		}

		private IEnumerator LoadGrade ()
		{
				async = Application.LoadLevelAsync ("Grade");
				yield return async;
		}

		private  void Grade ()
		{
				StartCoroutine(LoadGrade());
		}
}

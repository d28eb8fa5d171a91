/*
 * Spawns a wave of pests and removes them one kill at a time. When ZkDc's StartGameHandler fires,
 * it creates 1 to 12 pests at random spawn points, unlocks killing and starts the timer. Each
 * KillPestsHandler call plays a dead animation on the next living pest, and the last kill ends the
 * timer. gPestsList holds pests in creation order, and gPestsCount counts those still alive.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace ZkScript.Article3
{
		public class ZkPestsManage : MonoBehaviour
		{
				public GameObject[] gPests;
				public Transform[] gInsertPoint;
				List<GameObject> gPestsList = new List<GameObject> ();
				bool gIsLock = true;

				ZkDc gDc;

				int gPestsCount;
				float gRecordTime;
				bool gKillComplete;
				bool gGameStart;

				private AudioManager gAudioManager;

				// Use this for initialization
				void Start ()
				{
						gAudioManager = AudioManager.Instance;
						gDc = ZkDc.Instance ();
						gDc.KillPestsHandler = ZkPestsManageKill;
						gDc.StartGameHandler = ZkPestsManageCreate;
				}
		
				// Update is called once per frame
				void Update ()
				{
			
				}

				void ZkPestsManageCreate ()
				{
						gRecordTime = Time.time;
						gKillComplete = false;
						gIsLock = false;
						// The int overload excludes 13, so there are 1 to 12 pests. Kinds run 0 to
						// 2 and spawn points 0 to 4, so gPests needs 3 entries and gInsertPoint
						// needs 5.
						int lPestsNum = UnityEngine.Random.Range (1, 13);//动物数目1-12范围
						//动物及位置索引
						int lPestsKind;
						int lPestsSort;
						float rotation = 0;
						//创建动物
						GameObject lPests;
						//记录动物数目
						gPestsCount = lPestsNum;
						for (int i=0; i<lPestsNum; i++) {
								lPestsKind = UnityEngine.Random.Range (0, 3);
								lPestsSort = UnityEngine.Random.Range (0, 5);
								if (lPestsKind == 0) {
										rotation = UnityEngine.Random.Range (0f, 360f);
										lPests = GameObject.Instantiate (gPests [lPestsKind], gInsertPoint [lPestsSort].position, Quaternion.Euler (new Vector3 (0, 0, rotation))) as GameObject;
								} else {
										int rand = UnityEngine.Random.Range (0, 100);
										rotation = UnityEngine.Random.Range (-30f, 15f);
					
										lPests = GameObject.Instantiate (gPests [lPestsKind], gInsertPoint [lPestsSort].position, Quaternion.Euler (new Vector3 (0, 0, rotation))) as GameObject;
										// About half of kind 1 and kind 2 pests start mirrored
										// horizontally.
										if (rand % 2 == 0) {
												lPests.transform.localScale = new Vector3 (-1, 1, 1);
										}
								}
								gPestsList.Add (lPests);

						}

						gDc.Aticle3StartTimingHandler ();
				}

				void ZkPestsManageKill ()
				{
						if (gIsLock) {
								return;
						}
						if (!gKillComplete) {
								if (gPestsCount > 0) {
										// Kills take the oldest pest still alive, after the killed
										// ones whose removal is pending, matching the removal order
										// in ZkPestsDestroy.
										GameObject lPests = gPestsList [gPestsList.Count - gPestsCount];
										tk2dSpriteAnimator anim = lPests.GetComponentInChildren<tk2dSpriteAnimator> ();
										if (anim != null) {
												string lClipName = anim.DefaultClip.name;
												// The death clip is found by name, so a default clip
												// named xmove plays xdead; each pest's clips must
												// follow that naming.
												string lDeadClipName = lClipName.Replace ("move", "dead");
												lPests.GetComponentInChildren<tk2dSpriteAnimator> ().Play (lDeadClipName);
										}

										gPestsCount--;
										if (gPestsCount == 0) {
												gDc.Aticle3EndTimingHandler ();

												gRecordTime = Time.time;
												gKillComplete = true;
												gAudioManager.StopSFX ();
										}

										// Removal waits 0.1 s so the dead animation can start.
										// Each call removes the head of the list, which is the
										// oldest pest.
										Invoke ("ZkPestsDestroy", 0.1f);
								}
						} else {
								// A press within 0.5 s after the last kill fires
								// Aticle3PressOutHandler. Any press after the wave is complete
								// locks killing until the next wave.
								if ((Time.time - gRecordTime) <= 0.5f) {
										gDc.Aticle3PressOutHandler ();
								}

								gIsLock = true;
							
						}

				}

				void ZkPestsDestroy ()
				{
						if (gPestsList.Count > 0) {	
								Destroy (gPestsList [0]);
								gPestsList.RemoveAt (0);   
						}
				}
		}
}

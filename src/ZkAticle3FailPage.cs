/*
 * Fail-page script that restarts the game, when ZkAticle3Resume is called, through the start-game
 * delegate kept by ZkDc.
 */
using UnityEngine;

public class ZkAticle3FailPage : MonoBehaviour {
	#region Unity Functions

  private ZkDc gDc;

  // 启动
  void Start()
  {
    gDc = ZkDc.Instance();
	
    
  }

  // 更新
  void Update()
  {
     
  }

  #endregion
  
  #region 游戏

  // 再次
  void ZkAticle3Resume()
  {
    
    gDc.Aticle3StartGameHandler();
  }

  

  #endregion
}

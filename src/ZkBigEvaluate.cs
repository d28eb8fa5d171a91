/*
 * Shows one grade sprite chosen by Grade, which must be set before Start runs: 0 is S, 1 to 5 are
 * A to E and 6 is F. Any other value, including the initial -1, shows nothing. ZkAticle3Resume
 * restarts the game through ZkDc.
 */
using UnityEngine;

public class ZkBigEvaluate : MonoBehaviour {

  #region 变量

  /// <summary>
  /// Stays -1 until set, which activates no sprite in Start.
  /// </summary>
  int gGrade = -1;

  public GameObject gGradeA;   // 等级A的精灵
  public GameObject gGradeB;   // 等级B的精灵
  public GameObject gGradeC;   // 等级C的精灵
  public GameObject gGradeD;   // 等级D的精灵
  public GameObject gGradeE;   // 等级E的精灵
  public GameObject gGradeF;   // 等级F的精灵
  public GameObject gGradeS;   // 等级S的精灵

  private ZkDc gDc;

  #endregion

  #region vars propertys

  /// <summary>
  /// 等级
  /// </summary>
  public int Grade
  {
    get
    {
      return gGrade;
    }

    set
    {
     gGrade = value;
    }
  }

  #endregion

  #region Unity Functions

  // 启动
  void Start()
  {
    gDc = ZkDc.Instance();

    if (Grade == 0)
    {
      gGradeS.SetActive(true);
    }
    else if (Grade == 1)
    {
      gGradeA.SetActive(true);
    }
    else if (Grade == 2)
    {
      gGradeB.SetActive(true);
    }
    else if (Grade == 3)
    {
      gGradeC.SetActive(true);
    }
    else if (Grade == 4)
    {
      gGradeD.SetActive(true);
    }
    else if (Grade == 5)
    {
      gGradeE.SetActive(true);
    }
    else if (Grade == 6)
    {
      gGradeF.SetActive(true);
    }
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

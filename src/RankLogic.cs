/*
 * On Start, shows a poster ad and spawns the rank prefab. It then copies the current scene's high
 * score, own score and index into that prefab's ZkRank component.
 */
using UnityEngine;

public class RankLogic : MonoBehaviour {
    public GameObject gRank;
    private GameObject gRankPrefab;
    private GameObject gScoreButton;

    private ZkRank gZkRankScript;

    void Start() {
        AdManager.ShowPoster();
        gRankPrefab = Instantiate(gRank) as GameObject;
        gZkRankScript = gRankPrefab.GetComponent<ZkRank>();
        gZkRankScript.HighScore = SceneGlobal.CurScene.HighScore;
        gZkRankScript.OwnScore = SceneGlobal.CurScene.OwnScore;
        gZkRankScript.State = SceneGlobal.CurScene.Index;
    }

}

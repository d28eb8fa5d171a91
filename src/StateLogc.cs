/*
 * On Start, looks for an object tagged "mainbg" and instantiates the background sound prefab only
 * when none is found. This keeps a second copy from being added while one already exists.
 */
using UnityEngine;

/// <summary>
/// 是否播放主页背景音乐
/// </summary>
public class StateLogc : MonoBehaviour {
    public GameObject gSoundBg;

    private GameObject gSoundBgPrefab;

    void Start() {
        gSoundBgPrefab = GameObject.FindGameObjectWithTag("mainbg");
        if (gSoundBgPrefab == null) {
            gSoundBgPrefab = Instantiate(gSoundBg) as GameObject;
        }
    }

    void Update() {

    }
}

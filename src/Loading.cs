/*
 * Loads the scene named Scene plus the static gState asynchronously from Start; for example,
 * gState 3 loads Scene3.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    static public int gState = 0;
    string[] loadName = { "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6" };

    void Start()
    {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        AsyncOperation async = Application.LoadLevelAsync("Scene" + gState);
        yield return async;
    }
}

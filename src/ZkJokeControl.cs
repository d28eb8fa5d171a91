/*
 * Plays cry or smile animations on the child named "mouth", whose animator is looked up in Start.
 * Instance finds the first ZkJokeControl in the scene once and caches it.
 */
using UnityEngine;

public class ZkJokeControl : MonoBehaviour {
	
	tk2dSpriteAnimator mtk2dSpriteAnimator;

	private static ZkJokeControl gInstance;
	
	// Use this for initialization
	void Start () {
		mtk2dSpriteAnimator=gameObject.transform.FindChild("mouth").GetComponent<tk2dSpriteAnimator>();	
	}
	
	/**
     * 获取本类静态实例
     */
    public static ZkJokeControl Instance()
    {
        if (gInstance == null)
        {
            // Searched only while the cache is null, so later calls return the same object.
            gInstance = (ZkJokeControl)FindObjectOfType(typeof(ZkJokeControl));
        }

        return gInstance;
    }
	
	public void PlayCry(){
		mtk2dSpriteAnimator.Play("cry");	
	}
	
	public void PlaySmile(){
		mtk2dSpriteAnimator.Play("smile");	
	}
}

/*
 * Handles hits on an enemy. A big enemy takes three hits: the first two turn on damage effects and
 * the third explodes it. A small enemy explodes on its first hit. An explosion pins the object
 * where it was hit, disables its collider, plays its animation and sound, reports 20 or 10 points
 * through the dispatcher and destroys the object after 0.8 s.
 */
using UnityEngine;

public class LzxxdnEnemyManager : MonoBehaviour {

	private bool isBoom;
	private Vector3 boomPosition;
	private int hitNum = 3;
	
	public AudioClip boom1;
	public AudioClip boom2;
	
	private LzxxdnDispatcher gLzxxdnDispatcher;
	private AudioManager gAudioManager;
	
	void Start () {
		gLzxxdnDispatcher = LzxxdnDispatcher.Instance();
		gAudioManager = AudioManager.Instance;
	}
	
	/// <summary>
	/// While exploding, the object is held each frame at the position recorded on the killing hit.
	/// </summary>
	void Update () {
		if (isBoom)
		{
			gameObject.transform.localPosition = boomPosition;	
		}
	}
	
	public void HitBigEnemy()
	{
		
		// hitNum starts at 3, so hits one, two and three land in cases 2, 1 and 0; any further hit
		// matches no case.
		hitNum -- ;	
		switch(hitNum)
		{
            case 2:
                gameObject.transform.FindChild("Boom1").gameObject.SetActive(true);
				if(PrefsUtils.IsPlayAudio()){
					gAudioManager.PlaySFX(boom1,0.0f);
				}
            break;
            
            case 1:
                gameObject.transform.FindChild("Boom2").gameObject.SetActive(true);
				if(PrefsUtils.IsPlayAudio()){
					gAudioManager.PlaySFX(boom1,0.0f);
				}
            break;
            
            case 0:
                boomPosition = gameObject.transform.position;
				isBoom = true;
				gameObject.transform.FindChild("Boom1").gameObject.SetActive(false);
                gameObject.transform.FindChild("Boom2").gameObject.SetActive(false);
				gameObject.GetComponent<BoxCollider>().enabled = false;
				
                gameObject.GetComponent<tk2dSpriteAnimator>().Play();
                if(PrefsUtils.IsPlayAudio()){
                    gAudioManager.PlaySFX(boom2,0.0f);
                }
                gLzxxdnDispatcher.GetScore(20);
				
				Destroy(gameObject,0.8f);
            break;	
		}
	}
	
	public void HitSmallEnemy()
	{
		boomPosition = gameObject.transform.position;
		isBoom = true;

		gameObject.GetComponent<BoxCollider>().enabled = false;
		
        gameObject.GetComponent<tk2dSpriteAnimator>().Play();
        if(PrefsUtils.IsPlayAudio()){
            gAudioManager.PlaySFX(boom2,0.0f);
        }
        gLzxxdnDispatcher.GetScore(10);
		
		Destroy(gameObject,0.8f);
	}
}

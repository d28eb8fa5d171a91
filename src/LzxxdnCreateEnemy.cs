/*
 * Spawns an enemy each time the interval read from LzxxdnGameLogic.spawnTime has passed, and stops
 * once that class reports game over.
 */
using UnityEngine;

public class LzxxdnCreateEnemy : MonoBehaviour {
	
	public GameObject[] enemies;
	
	private float timer;
	private float spawnTime = 1.0f;
	
	void Start() {
        timer = Time.time;
	}
	
	void Update()
	{
		if (!LzxxdnGameLogic.isGameOver) {
			
			spawnTime = LzxxdnGameLogic.spawnTime;
			if (Time.time - timer > spawnTime) {
				Spawn ();
				timer = Time.time;
			}
		}
	}

	/// <summary>
	/// Spawn an enemy
	/// </summary>
	void Spawn() {
		
		
		// The integer range excludes 100: rolls 0 to 89 (90 percent) spawn enemies[0], and rolls
		// 90 to 99 spawn enemies[1].
		int smallEnemyOrBigEnemy = UnityEngine.Random.Range(0,100);
		
		// Enemies appear at a random x between -3 and 3 at height 7.
		Vector3 enemyPosition = new Vector3(UnityEngine.Random.Range(-3f,3f), 7f, -2);
		
		
		if(smallEnemyOrBigEnemy < 90){
			Instantiate(enemies[0], enemyPosition, transform.rotation);
		}else
		{
			Instantiate(enemies[1], enemyPosition, transform.rotation);
		}
		
		
		foreach(ParticleSystem p in GetComponentsInChildren<ParticleSystem>())  
        {  
            p.Play();  
        }
		
	}
}

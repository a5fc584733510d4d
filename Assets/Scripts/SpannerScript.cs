/*
 * Spawns the enemy prefab at one of five x positions, at y -1.5 and z -3, whenever gapTime passes
 * spawnInterval, then resets gapTime. Every 5 s the interval drops by 0.2, stopping near 0.4. Once
 * MainGame reports gameOver, the spawner destroys itself.
 */
using UnityEngine;

public class SpannerScript : MonoBehaviour {

	public GameObject enemy; //enemy prefab

	public int[] xValues = {-4, -2, 0, 2, 4};
	int xValuesRandomIndex;
	int xValuesResult;

	public MainGame mainGameScript;
	public bool gameOver;

	public float spawnInterval = 4.0f; //how long to wait before spawning enemy faster
	public float spawnIntervalDecreaseRate = .05f; //what rate for spawnInterval to reduce at
	public float gapTime;
	public float spawnIntervalDecreaseTime; //gap time for reducing spawnInterval
	bool spawnIntervalDecreased = false;

	public virtual void Start () {
		mainGameScript = (MainGame)GameObject.Find ("MainGame").GetComponent (typeof(MainGame));
	}

	public virtual void Update () {		
		gapTime += Time.deltaTime;
		spawnIntervalDecreaseTime += Time.deltaTime;

		xValuesRandomIndex = Random.Range (0, 5);

		if (gapTime > spawnInterval) {
			SpawnEnemy ();
		}

		// Example: starting at 4.0, the 18th cut passes the check at 0.6 and leaves 0.4, after
		// about 90 s.
		if (spawnIntervalDecreaseTime > 5 && spawnInterval > .5f) {
			spawnInterval -= .2f;
			spawnIntervalDecreaseTime = 0;				
		}

		gameOver = mainGameScript.gameOver;
		if (gameOver) {
			Destroy(gameObject);
		}
	}

	public virtual void SpawnEnemy () {
		xValuesResult = xValues[xValuesRandomIndex];
		Instantiate (enemy, new Vector3(xValuesResult, -1.5f, -3), Quaternion.identity);	

		gapTime = 0;

	}
}

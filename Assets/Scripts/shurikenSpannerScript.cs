/*
 * Copies the prefab every second, starting two seconds in, at this object's x with a random height
 * between the two bounds.
 */
using UnityEngine;

public partial class shurikenSpannerScript : MonoBehaviour {
	public GameObject gameObjectToBeInstantiated;
    private float firstSpawnAfter = 2.0f;
    private float spawnEvery = 1f;
	private float maxUp = 2f, maxDown = -2f;

	void Start () {
        // The method is looked up by name, so renaming SpanningPillars silently stops spawning.
        InvokeRepeating("SpanningPillars", firstSpawnAfter, spawnEvery);
    }
	
	void Update () {
	    
	}

    void SpanningPillars() {
		Instantiate(gameObjectToBeInstantiated, new Vector3(transform.position.x, Random.Range(maxUp, maxDown), 0), Quaternion.identity);
    }
}

/*
 * Acts as a pickup: when an object tagged Player enters its 2D trigger, it plays a score sound
 * prefab, adds points through MainGame and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class ScoreScript : MonoBehaviour
{

	public MainGame mainGameScript ;
	private GameObject scoreSound ;

	public void Start ()
	{
		scoreSound = (GameObject)Resources.Load ("ScoreSoundPrefab");
		
		mainGameScript = (MainGame)GameObject.Find ("MainGame").GetComponent ("MainGame");
		
	}
	
	public void Update ()
	{
		
	}
	
	public void OnTriggerEnter2D (Collider2D other)
	{
		if (other.transform.tag == "Player") {
			
			Instantiate (scoreSound, transform.position, Quaternion.identity);
			
			mainGameScript.UpdateScoreInGame ();
			
			Destroy (gameObject);
		}
	}
}

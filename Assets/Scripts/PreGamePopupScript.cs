/*
 * Waits for the first click or tap, then removes this popup, flags the game as started for
 * CountdownGraphical and spawns the spanner prefab at the set position.
 */
using UnityEngine;

[System.Serializable]
public class PreGamePopupScript : MonoBehaviour
{
	public GameObject spanner ;
	public Vector3 spannerLocation ;
	public CountdownGraphical countdownGraphicalScript ;
	
	public void Awake ()
	{
		countdownGraphicalScript = (CountdownGraphical)GameObject.Find ("MainCamera").GetComponent (typeof(CountdownGraphical));
		CountdownGraphical.gameStarted = false;
	}	
	
	public void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			Destroy (gameObject);
			
			CountdownGraphical.gameStarted = true;
			
			Instantiate (spanner, spannerLocation, Quaternion.identity);
			
		}
	}

}

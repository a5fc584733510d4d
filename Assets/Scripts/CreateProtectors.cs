/*
 * Spawns a Protector wherever a new touch begins, at most once per 0.3 seconds and only above
 * world y -2.5, until the static dead flag is set.
 */
using UnityEngine;

[System.Serializable]
public class CreateProtectors : MonoBehaviour
{
	public GameObject Protector;
	public float gapTime ;
	/// <summary>
	/// Static, so it is shared by all instances; MainGame clears it on load and sets it on game
	/// over.
	/// </summary>
	[System.NonSerialized]
	public static bool dead ;

	public void Start ()
	{
	}
	

	
	public void Update ()
	{
		gapTime += Time.deltaTime;
		
		if (!dead) {

			for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++) {
				Vector2 pos = Input.GetTouch (touchIndex).position;
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint (new Vector3 (pos.x, pos.y, camera.nearClipPlane));

				if (Input.GetTouch (touchIndex).phase == TouchPhase.Began && gapTime > 0.3f && worldPoint.y > -2.5f) {
					Debug.Log("touch");
					// Touch

					Instantiate (Protector, new Vector3 (worldPoint.x, worldPoint.y, -5), Quaternion.identity);
					gapTime = 0;
				}
			}
		}
	}
}

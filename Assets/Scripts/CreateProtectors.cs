using UnityEngine;

[System.Serializable]
public class CreateProtectors : MonoBehaviour
{
	public GameObject Protector;
	public float gapTime ;
	/// <summary>
	/// Static, so MainGame can reset and set it without holding an instance, and it outlives scene
	/// reloads.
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

			for (int touchCount = 0; touchCount < Input.touchCount; touchCount++) {
				Vector2 pos = Input.GetTouch (touchCount).position;
				Vector3 v = Camera.main.ScreenToWorldPoint (new Vector3 ((pos.x), (pos.y), camera.nearClipPlane));

				// Only a new touch places a shield, at most one per 0.3 seconds, and never below
				// world y -2.5.
				if (Input.GetTouch (touchCount).phase == TouchPhase.Began && gapTime > 0.3f && v.y > -2.5f) {
					Debug.Log("touch");
					// Touch

					Instantiate (Protector, new Vector3 (v.x, v.y, -5), Quaternion.identity);
					gapTime = 0;
				}
			}
		}
	}
}

using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	private Ray ray;
	private RaycastHit rayCastHit ;
	public GameObject exitGameButton ;

	public void Awake ()
	{
		// Restarts time in case the game scene was left while paused.
		Time.timeScale = 1 ;

	}
	
	public void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			//check for touch input on the mouse			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out rayCastHit)) {
				Debug.Log (rayCastHit.collider.name);

				// Checking if exitGame button hit, if so call the DoExitGame function
				if (rayCastHit.collider.name == "exitGameButton") {
					DoExitGame ();
				} else if (rayCastHit.collider.name == "PlayButton") {
					
					Application.LoadLevel ("acc_mainGameScene");

				}

			}
		}		

		
		// Check for input on the android back button, then quit the game
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			// Back quits at once, without the exit ad.
			Application.Quit ();
		}
	}
	
	// Main function to excit the game
	public void DoExitGame ()
	{
		Debug.Log ("exit game tapped");
		
		// Calling Chartboost Ad for exit game
		GameObject.Find ("ChartboostPersistentObject").BroadcastMessage ("ShowChartboostAd_invoked");
		
		// Delaying exit game 
		Invoke ("ExitGameNow", 2);
	}
	
	public void ExitGameNow ()
	{
		Application.Quit ();
	}
}

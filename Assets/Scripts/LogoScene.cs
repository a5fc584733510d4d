using UnityEngine;

[System.Serializable]
public class LogoScene : MonoBehaviour
{
	public void Start ()
	{
		// Target 60 frames per second
		Application.targetFrameRate = 60;

		// The logo shows for three seconds before the main menu. The string must match
		// LoadMainMenu's name.
		Invoke ("LoadMainMenu", 3);
	}
	
	// Method used to load the Main Menu
	public void LoadMainMenu ()
	{
		Application.LoadLevel ("acc_mainMenuScene");			
	}
	
}

/*
 * Runs one round of the game: it tracks score and lives, handles taps on popup buttons by raycast,
 * toggles pause with Escape and ends the round once lives reach zero. It shares static state with
 * PlayerLives (livesLeft) and CreateProtectors (dead), resetting both in Awake and setting dead on
 * game over. ScoreScript calls UpdateScoreInGame on each pickup. The best score persists in
 * PlayerPrefs under "bestScore", and store links come from keys written by
 * GlobalSettingsAndVariables.
 */
using UnityEngine;

[System.Serializable]
public class MainGame : MonoBehaviour
{
	private Ray ray ;
	private RaycastHit rayCastHit ;
	public int scoreInGame ;
	public TextMesh scoreInGame3DText ;
	public TextMesh bestScore3DText ;
	public GameObject PostGamePopUp ;
	public GameObject PreGamePopUp ;
	public GameObject pausedPopUp ;
	public PlayerLives playerLivesScript ;
	public CreateProtectors createProtectorScript ;
	public bool paused ;
	public int playerLivesLeft ;
	public bool gameOver ;
	public TextMesh bestScoreGUI3DText ;

	/// <summary>
	/// Statics keep their values across scene reloads, so these resets give a replay 5 lives,
	/// working protectors and running time.
	/// </summary>
	public void Awake ()
	{
		Time.timeScale = 1 ;
		PreGamePopUp.SetActive(true);
		PostGamePopUp.SetActive (false);
		pausedPopUp.SetActive (false);
		
		// Both lookups need an object named exactly MainCamera; otherwise Find returns null and
		// the GetComponent call throws.
		playerLivesScript = (PlayerLives)GameObject.Find ("MainCamera").GetComponent (typeof(PlayerLives));
		createProtectorScript = (CreateProtectors)GameObject.Find ("MainCamera").GetComponent (typeof(CreateProtectors));
		
		CreateProtectors.dead = false;
		
		PlayerLives.livesLeft = 5 ;
	}

	public void Start ()
	{
		scoreInGame3DText.text = "Score\n" + scoreInGame.ToString ();
		// GetInt returns 0 when "bestScore" was never saved, so a first run shows Best 0.
		bestScoreGUI3DText.text = "Best\n" + PlayerPrefs.GetInt ("bestScore").ToString ();


	}
	
	public void  Update ()
	{
		// check playerlives
		playerLivesLeft = PlayerLives.livesLeft;


		// Buttons are told apart by the name of the collider the ray hits, so renaming a button
		// object breaks its action.
		if (Input.GetMouseButtonDown (0)){//check for touch input on the mouse
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out rayCastHit)) {
				if (rayCastHit.collider.name == "playAgainButton") {
					Application.LoadLevel ("acc_mainGameScene");
				} else if (rayCastHit.collider.name == "moreGamesButton") {
					OpenMoreGames ();
				} else if (rayCastHit.collider.name == "leaderboardsButton") {
					Showleaderboards ();
				} else if (rayCastHit.collider.name == "rateGameButton") {
					ShowRateGameLink ();
				} else if (rayCastHit.collider.name == "mainMenuButton") {
					Application.LoadLevel ("acc_mainMenuScene");
				} else if (rayCastHit.collider.name == "ResumeButton") {
					// Only the flag is cleared here; the block below then restores timeScale to 1
					// and hides the popup in the same frame.
					paused = false;
				}
				
			}
		}
		
		// check for Esc btn input
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			paused = !paused;
		}
		
		
		// Runs every frame while lives stay at or below zero; GameOver returns early after the
		// first call.
		if (playerLivesLeft <= 0) {
			GameOver ();
		}

		
		// Once gameOver is set, neither block runs, so timeScale and the pause popup stay as they
		// were at game over.
		if (paused && (!gameOver)) {
			Time.timeScale = 0;//to pause
			
			// Checking first avoids calling SetActive every frame.
			if (!pausedPopUp.active) {
				pausedPopUp.SetActive(true);
			}
		} 
		
		if (!paused && (!gameOver)) {
			Time.timeScale = 1;
			
			if (pausedPopUp.active) {
				pausedPopUp.SetActive(false);
			}
		}
	}
	
	public void UpdateScoreInGame (){
		// Each pickup adds 10, so three pickups show Score 30.
		scoreInGame += 10 ;
		scoreInGame3DText.text = "Score\n" + scoreInGame.ToString ();
	}
	
	public void GameOver ()
	{
		
		if (gameOver == true)
			return;
		
		Debug.Log("GameOver() called");
		
		CreateProtectors.dead = true;
		gameOver = true ;
		
		
		// checking score and saving best
		if (scoreInGame > PlayerPrefs.GetInt ("bestScore"))
			PlayerPrefs.SetInt ("bestScore", scoreInGame);
		
		bestScoreGUI3DText.text = "Best\n" + PlayerPrefs.GetInt ("bestScore").ToString ();
		
		// show chartboost ad
		if(GameObject.Find ("ChartboostPersistentObject") != null)
		GameObject.Find ("ChartboostPersistentObject").BroadcastMessage ("ShowChartboostAd");

		PostGamePopUp.SetActive (true);
	}	
	
	public void OpenMoreGames ()
	{
		// Opening more games links, according to the appstore name saved in PlayerPrefs

		if (PlayerPrefs.GetString ("appstore") == "google") 
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_googlePlay"));
		
		else if (PlayerPrefs.GetString ("appstore") == "amazon")
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_amazon"));
				
		else if (PlayerPrefs.GetString ("appstore") == "ios")
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_ios"));
		
		else if (PlayerPrefs.GetString ("appstore") == "slideme")
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_slideme"));
		
		else if (PlayerPrefs.GetString ("appstore") == "opera")
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_opera"));
		
		else if (PlayerPrefs.GetString ("appstore") == "samsung")
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_samsung"));
		
		else if (PlayerPrefs.GetString ("appstore") == "mobango")
						Application.OpenURL (PlayerPrefs.GetString ("moreGamesPage_mobango"));
		
	}
	
	
	public void Showleaderboards ()
	{
		Social.ShowLeaderboardUI ();
	}
	
	public void ShowRateGameLink ()
	{
		
		// Opening rate this game link, according to the appstore name saved in PlayerPrefs

		if (PlayerPrefs.GetString ("appstore") == "google") 
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_googlePlay"));
		
		else if (PlayerPrefs.GetString ("appstore") == "amazon")
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_amazon"));
				
		else if (PlayerPrefs.GetString ("appstore") == "ios")
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_ios"));
		
		else if (PlayerPrefs.GetString ("appstore") == "slideme")
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_slideme"));
		
		else if (PlayerPrefs.GetString ("appstore") == "opera")
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_opera"));
		
		else if (PlayerPrefs.GetString ("appstore") == "samsung")
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_samsung"));
		
		else if (PlayerPrefs.GetString ("appstore") == "mobango")
						Application.OpenURL (PlayerPrefs.GetString ("rateGameLink_mobango"));
	}
	
}

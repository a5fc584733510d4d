using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance per test, so this clears the prefs file before each one; Reset
	/// only drops the cached copy, which would be read back from the file.
	/// </summary>
	public GameTests () { PlayerPrefs.DeleteAll (); }

	static void Run (params string[] steps)
	{
		foreach (string step in steps)
			Scenes.Step (step);
	}

	static int Said (string text) { return Host.log.Count (l => l.Contains (text)); }

	static MainGame StartRound (string store = "google")
	{
		Scenes.Play (store);
		// 3.1 s passes the logo scene's switch to the menu, 0.1 s lets the game scene load, and
		// the tap at the screen centre, world (0, 0), closes the pre-game popup.
		Run ("wait 3.1", "tap PlayButton", "wait 0.1", "tap 960 540");
		return GameObject.Find ("MainGame").GetComponent<MainGame> ();
	}

	static int Count (string name) { return Host.objects.Count (o => o.name == name); }

	[Fact]
	public void StartUpSavesTheStoreSettingsAndLoadsTheMenuAfterThreeSeconds ()
	{
		Scenes.Play ();
		Assert.Equal ("google", PlayerPrefs.GetString ("appstore"));
		Assert.Equal ("admob-id-google", PlayerPrefs.GetString ("googlePlay_admobID"));
		Assert.Equal ("chartboost-signature-google", PlayerPrefs.GetString ("googlePlay_chartboostAppSignature"));
		Assert.Equal ("https://example.com/more/google", PlayerPrefs.GetString ("moreGamesPage_googlePlay"));
		// 2.9 s and then 0.2 s more bracket the 3-second switch to the menu.
		Run ("wait 2.9");
		Assert.Null (GameObject.Find ("PlayButton"));
		Run ("wait 0.2");
		Assert.NotNull (GameObject.Find ("PlayButton"));
		Assert.NotNull (GameObject.Find ("ChartboostPersistentObject"));
	}

	[Fact]
	public void AdmobInitsWithTheStoreIdAndPicksTheBannerByScreenHeight ()
	{
		Scenes.Play ("amazon");
		Run ("wait 0.1");
		Assert.Equal (1, Said ("AdMobAndroid.init(admob-id-amazon)"));
		// At the defaults, 1080 pixels at 400 dpi is 2.7 inches high and gets the phone banner;
		// 1600 at 320 dpi is 5 inches and gets the tablet one.
		Assert.Equal (1, Said ("createBanner(phone320x50, BottomCenter)"));
		Assert.Contains ("heightInches: 2.7", GameObject.Find ("AdmobPersistentObject").GetComponent<TextMesh> ().text);
		Scenes.Play ("google", 2560, 1600, 320);
		Run ("wait 0.1");
		Assert.Equal (1, Said ("createBanner(tablet468x60, BottomCenter)"));
		Scenes.Play ("ios");
		Run ("wait 0.1");
		// The ios build makes no AdMob calls.
		Assert.Equal (0, Said ("AdMobAndroid.init"));
	}

	[Fact]
	public void ChartboostShowsAnInterstitialOneSecondAfterStartAndCachesAfterALoad ()
	{
		Scenes.Play ("opera");
		// 0.9 s and 1.1 s bracket the interstitial one second after start.
		Run ("wait 0.9");
		Assert.Equal (1, Said ("ChartboostAndroid.init(chartboost-id-opera, chartboost-signature-opera, True)"));
		Assert.Equal (0, Said ("showInterstitial"));
		Run ("wait 0.2");
		Assert.Equal (1, Said ("showInterstitial"));
		int cached = Said ("cacheInterstitial");
		// The wait crosses the menu load at 3 s, which caches one more interstitial.
		Run ("wait 2");
		Assert.Equal (cached + 1, Said ("cacheInterstitial"));
	}

	[Fact]
	public void MainMenuPlaysExitsAfterAnAdOrQuitsAtOnceOnBack ()
	{
		Scenes.Play ();
		Run ("wait 3.1", "tap PlayButton", "wait 0.1");
		Assert.NotNull (GameObject.Find ("MainGame"));
		Scenes.Play ();
		Run ("wait 3.1", "tap exitGameButton");
		// Two interstitials, one from start-up and one from the exit button; quitting follows
		// about 2 s after the tap.
		Assert.Equal (2, Said ("showInterstitial"));
		Run ("wait 1.9");
		Assert.False (Host.quit);
		Run ("wait 0.2");
		Assert.True (Host.quit);
		Scenes.Play ();
		// Back in the menu quits in the same frame.
		Run ("wait 3.1", "key Escape");
		Assert.True (Host.quit);
	}

	[Fact]
	public void ARoundScoresABlockedShurikenAndCostsALifeForAMissedOne ()
	{
		MainGame main = StartRound ();
		Assert.Null (GameObject.Find ("PreGamePopUp"));
		Assert.True (CountdownGraphical.gameStarted);
		Assert.NotNull (GameObject.Find ("Spanner(Clone)"));
		Run ("wait 4.2");
		// The first shuriken stands in one of five lanes two units apart.
		Assert.Contains (GameObject.Find ("Shuriken(Clone)").transform.position.x, new float[] { -4, -2, 0, 2, 4 });
		// Tapping the shuriken scores 10 and costs no life; the next one, left alone, reaches the
		// player's box and costs one.
		Run ("wait 2", "tap Shuriken(Clone)");
		Assert.Equal ("Score\n10", main.scoreInGame3DText.text);
		Assert.Equal (1, Said ("AudioSource.Play(shurikenHit)"));
		Assert.Equal (5, PlayerLives.livesLeft);
		Run ("wait 5");
		Assert.Equal (4, PlayerLives.livesLeft);
		Assert.Equal (1, Said ("Animation.Play() on MainCamera"));
		Assert.Equal (1, Said ("AudioSource.Play(playerHit)"));
	}

	[Fact]
	public void GameOverSavesTheBestScoreWhichALowerScoreLeavesAsItIs ()
	{
		MainGame main = StartRound ();
		Run ("wait 6.2", "tap Shuriken(Clone)", "wait 25");
		Assert.True (main.gameOver);
		Assert.Equal (10, PlayerPrefs.GetInt ("bestScore"));
		Assert.Equal ("Best\n10", main.bestScoreGUI3DText.text);
		Assert.NotNull (GameObject.Find ("playAgainButton"));
		Assert.Null (GameObject.Find ("Spanner(Clone)"));
		Assert.Equal (1, Said ("GameOver() called"));
		Assert.Equal (2, Said ("showInterstitial"));
		Run ("tap playAgainButton", "wait 0.1", "tap 960 540", "wait 30");
		Assert.Equal (2, Said ("GameOver() called"));
		Assert.Equal (10, PlayerPrefs.GetInt ("bestScore"));
		main = StartRound ();
		Assert.Equal ("Best\n10", main.bestScoreGUI3DText.text);
	}

	[Fact]
	public void BackPausesAndResumeGoesOnButNotAfterGameOver ()
	{
		StartRound ();
		Run ("key Escape");
		// Pausing sets timeScale to 0, so the wait's frames add nothing to Time.time.
		Assert.Equal (0, Time.timeScale);
		float paused = Time.time;
		Run ("wait 1");
		Assert.Equal (paused, Time.time);
		Assert.NotNull (GameObject.Find ("pausedPopUp"));
		Run ("tap ResumeButton", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("pausedPopUp"));
		// No lives left ends the round, after which Escape no longer pauses.
		PlayerLives.livesLeft = 0;
		Run ("wait 0.1", "key Escape", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("pausedPopUp"));
	}

	[Fact]
	public void PostGameButtonsReplayOpenTheStoreLinksShowTheLeaderboardAndGoToTheMenu ()
	{
		StartRound ("samsung");
		// Forcing game over at once shows the post-game buttons.
		PlayerLives.livesLeft = 0;
		Run ("wait 0.1", "tap moreGamesButton", "tap rateGameButton", "tap leaderboardsButton");
		Assert.Equal (1, Said ("Application.OpenURL(https://example.com/more/samsung)"));
		Assert.Equal (1, Said ("Application.OpenURL(https://example.com/rate/samsung)"));
		Assert.Equal (1, Said ("Social.ShowLeaderboardUI()"));
		Run ("tap playAgainButton", "wait 0.1");
		// Play again resets lives to 5 and the score text to 0 and shows the pre-game popup again.
		Assert.Equal (5, PlayerLives.livesLeft);
		Assert.Equal ("Score\n0", GameObject.Find ("ScoreText").GetComponent<TextMesh> ().text);
		Assert.NotNull (GameObject.Find ("PreGamePopUp"));
		PlayerLives.livesLeft = 0;
		Run ("wait 0.1", "tap mainMenuButton", "wait 0.1");
		Assert.NotNull (GameObject.Find ("PlayButton"));
	}

	[Fact]
	public void AShieldStandsAtTheTapForAMomentWithinItsLimits ()
	{
		StartRound ();
		// (1230 - 960) * 10/1080 = 2.5 and (810 - 540) * 10/1080 = 2.5, with the shield at z -5;
		// the second tap, while it stands, adds no other.
		Run ("wait 0.5", "tap 1230 810");
		Vector3 shield = GameObject.Find ("Protector(Clone)").transform.position;
		Assert.Equal (2.5f, shield.x, 3);
		Assert.Equal (2.5f, shield.y, 3);
		Assert.Equal (-5, shield.z);
		Run ("tap 600 700");
		Assert.Equal (1, Count ("Protector(Clone)"));
		Run ("wait 0.1");
		Assert.Equal (1, Count ("Protector(Clone)"));
		Run ("wait 0.1");
		// The shield is still there 8 frames after the tap and gone by 14.
		Assert.Equal (0, Count ("Protector(Clone)"));
		// (260 - 540) * 10/1080 is about -2.6 in world y; the test expects no shield that low, nor
		// any after game over.
		Run ("wait 0.3", "tap 600 260");
		Assert.Equal (0, Count ("Protector(Clone)"));
		PlayerLives.livesLeft = 0;
		Run ("wait 0.1", "tap 1600 700");
		Assert.Equal (0, Count ("Protector(Clone)"));
	}

	[Fact]
	public void SpawnIntervalDropsUntilPointFourAndAHeartIsDrawnPerLife ()
	{
		StartRound ();
		Assert.Equal (5, Host.labels.Count (l => l == "heart"));
		SpannerScript spanner = GameObject.Find ("Spanner(Clone)").GetComponent<SpannerScript> ();
		Run ("wait 5.1");
		// 3.8 after 5.1 s; with lives raised so the round goes on, it bottoms out at 0.4.
		Assert.Equal (3.8f, spanner.spawnInterval, 3);
		PlayerLives.livesLeft = 1000;
		Run ("wait 100");
		Assert.Equal (0.4f, spanner.spawnInterval, 3);
		PlayerLives.livesLeft = 2;
		Run ("wait 0.1");
		// One heart label per life left, as drawn in the last OnGUI pass.
		Assert.Equal (2, Host.labels.Count);
	}

	[Fact]
	public void APickupScoresOnlyForThePlayerAndPillarsSpawnEverySecond ()
	{
		MainGame main = StartRound ();
		// Pickup sits on the player, while Pickup2 only overlaps Stranger, so only contact with
		// the player scores and removes a pickup.
		GameObject pickup = new GameObject ("Pickup"), stranger = new GameObject ("Stranger"), other = new GameObject ("Pickup2");
		pickup.transform.position = GameObject.Find ("Player").transform.position;
		stranger.transform.position = other.transform.position = new Vector3 (-4, -4, 0);
		foreach (GameObject o in new[] { pickup, stranger, other })
			o.AddComponent<Collider2D> ();
		pickup.AddComponent<ScoreScript> ();
		other.AddComponent<ScoreScript> ();
		GameObject spawner = new GameObject ("Spawner");
		spawner.transform.position = new Vector3 (6, 0, 0);
		// A spawner at x 6 with a bare Pillar prefab: none by 1.9 s, four by 5.1 s, each at x 6
		// with y between -2 and 2.
		spawner.AddComponent<shurikenSpannerScript> ().gameObjectToBeInstantiated = Host.Prefab ("Pillar");
		Run ("wait 0.1");
		Assert.Null (GameObject.Find ("Pickup"));
		Assert.NotNull (GameObject.Find ("Pickup2"));
		Assert.Equal ("Score\n10", main.scoreInGame3DText.text);
		Assert.Equal (1, Said ("AudioSource.Play(scoreSound)"));
		Run ("wait 1.8");
		Assert.Equal (0, Count ("Pillar(Clone)"));
		Run ("wait 3.2");
		Assert.Equal (4, Count ("Pillar(Clone)"));
		Assert.All (Host.objects.Where (o => o.name == "Pillar(Clone)"), o => {
			Assert.Equal (6, o.transform.position.x);
			Assert.InRange (o.transform.position.y, -2, 2);
		});
	}

	[Fact]
	public void ParticlesGoAfterAFifthOfASecondAndTheScoreSoundAfterItsClip ()
	{
		Scenes.Play ();
		// Instantiated straight from resources: the particles live past 0.15 s and are gone by
		// 0.25 s, and the score sound, with its 0.5 s clip, is gone by 0.55 s.
		UnityEngine.Object.Instantiate (Resources.Load ("Particles_ShurikenDies"), new Vector3 (), Quaternion.identity);
		UnityEngine.Object.Instantiate (Resources.Load ("ScoreSoundPrefab"), new Vector3 (), Quaternion.identity);
		Run ("wait 0.15");
		Assert.Equal (1, Count ("Particles_ShurikenDies(Clone)"));
		Run ("wait 0.1");
		Assert.Equal (0, Count ("Particles_ShurikenDies(Clone)"));
		Assert.Equal (1, Count ("ScoreSoundPrefab(Clone)"));
		Run ("wait 0.3");
		Assert.Equal (0, Count ("ScoreSoundPrefab(Clone)"));
	}
}

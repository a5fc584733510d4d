// The host's part: builds the scenes and prefabs that Unity would load, runs frames, and plays the
// steps read from standard input (see the README). Art and sound are blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Prefabs built by Play and read later by the scene builders; Host.Prefab keeps them out of
	/// Host.objects, so they never run, never collide and Find never returns them.
	/// </summary>
	static GameObject shuriken, spanner, protector;

	public static void Main (string[] args)
	{
		// Width, height and dpi are used only when all four arguments are given; with one to
		// three, every argument after the store is ignored. The dpi is parsed in the invariant
		// culture, so a decimal point works on any machine.
		if (args.Length > 3)
			Play (args[0], int.Parse (args[1]), int.Parse (args[2]), float.Parse (args[3], CultureInfo.InvariantCulture));
		else
			Play (args.Length > 0 ? args[0] : "google");
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Step (line);
	}

	/// <summary>Loads the start scene for a build that targets this store, on this screen.</summary>
	public static void Play (string store = "google", int width = 1920, int height = 1080, float dpi = 400)
	{
		// Reset comes first, so Play can be called again, as the tests do, on a fresh set of
		// objects, scenes, clock, random seed and prefs cache.
		Host.Reset ();
		// These feed the camera's pixel-to-world conversion and the Android metrics stub; at the
		// defaults, 1080 pixels over 400 dpi is 2.7 inches high.
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		shuriken = Host.Prefab ("Shuriken");
		shuriken.AddComponent<ShurikenScript> ();
		shuriken.AddComponent<Animator> ();
		shuriken.AddComponent<Rigidbody2D> ();
		shuriken.AddComponent<Collider2D> ();
		spanner = Host.Prefab ("Spanner");
		spanner.AddComponent<SpannerScript> ().enemy = shuriken;
		protector = Host.Prefab ("Protector");
		protector.tag = "Protector";
		protector.AddComponent<ProtectorScript> ();
		protector.AddComponent<Collider2D> ();
		foreach (string name in new[] { "Particles_PlayerDies", "Particles_ShurikenDies" }) {
			GameObject particles = Host.Prefab (name);
			particles.AddComponent<ParicleDestroyScript> ();
			Host.AddResource (particles);
		}
		GameObject scoreSound = Host.Prefab ("ScoreSoundPrefab");
		// playOnAwake is set on the prefab, so each clone made by Instantiate plays its clip when
		// it gets Awake.
		Sound (scoreSound, "scoreSound").playOnAwake = true;
		scoreSound.AddComponent<AudioDestroy> ();
		Host.AddResource (scoreSound);
		// Host.Start loads the first scene added, so the logo scene must stay first; the store
		// name is parsed only when that scene is built, so a name not in AppStores throws from
		// Host.Start.
		Host.AddScene ("acc_logoScene", () => LogoScene (Enum.Parse<AppStores> (store)));
		Host.AddScene ("acc_mainMenuScene", MainMenuScene);
		Host.AddScene ("acc_mainGameScene", MainGameScene);
		Host.Start ();
	}

	static void LogoScene (AppStores store)
	{
		new GameObject ("Logo").AddComponent<LogoScene> ();
		GlobalSettingsAndVariables settings = Kept ("GlobalSettingsAndVariables").AddComponent<GlobalSettingsAndVariables> ();
		settings.appstore = store;
		// Each ID, signature and link is a placeholder that names its store and kind.
		foreach (var field in typeof (GlobalSettingsAndVariables).GetFields ().Where (f => f.FieldType == typeof (string))) {
			// Each public string field of the settings is named as words joined by '_'. For
			// googlePlay_admobID the words are googlePlay and admobID, so kind is the AdMob prefix
			// and the suffix googlePlay becomes google: admob-id-google. For
			// moreGamesPage_googlePlay the link prefix takes words[1] instead. Any second word
			// other than the two ID kinds gets the signature prefix, and a field with no '_' whose
			// first word is neither link kind would fail on words[1].
			string[] words = field.Name.Split ('_');
			string kind = words[0] == "moreGamesPage" ? "https://example.com/more/" : words[0] == "rateGameLink" ? "https://example.com/rate/"
				: words[1] == "admobID" ? "admob-id-" : words[1] == "chartboostID" ? "chartboost-id-" : "chartboost-signature-";
			field.SetValue (settings, kind + (kind.StartsWith ("https") ? words[1] : words[0]).Replace ("googlePlay", "google"));
		}
		GameObject admob = Kept ("AdmobPersistentObject");
		// The TextMesh sits on the same object as the AdMob component; the tests read heightInches
		// from it.
		admob.AddComponent<AdmobPersistentObject> ().debugText = admob.AddComponent<TextMesh> ();
		Kept ("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject> ();
	}

	static void MainMenuScene ()
	{
		MakeCamera ();
		new GameObject ("MainMenu").AddComponent<MainMenu> ().exitGameButton = Button ("exitGameButton", -2, null);
		Button ("PlayButton", 1, null);
	}

	static void MainGameScene ()
	{
		GameObject camera = MakeCamera ();
		camera.AddComponent<PlayerLives> ().heartImage = new Texture { name = "heart" };
		camera.AddComponent<CreateProtectors> ().Protector = protector;
		camera.AddComponent<CountdownGraphical> ();
		camera.AddComponent<Animation> ();
		// Fields are wired here, before any Awake: Load sends Awake to the new objects only after
		// this builder returns.
		MainGame main = new GameObject ("MainGame").AddComponent<MainGame> ();
		main.scoreInGame3DText = Text ("ScoreText", -3);
		main.bestScoreGUI3DText = Text ("BestText", 3);
		main.PreGamePopUp = new GameObject ("PreGamePopUp");
		main.PreGamePopUp.AddComponent<PreGamePopupScript> ().spanner = spanner;
		main.PostGamePopUp = new GameObject ("PostGamePopUp");
		string[] buttons = { "playAgainButton", "moreGamesButton", "leaderboardsButton", "rateGameButton", "mainMenuButton" };
		// The five post-game buttons stand at y 2, 1, 0, -1 and -2 as children of the popup, so
		// hiding the popup takes them out of Find and of raycasts.
		for (int i = 0; i < buttons.Length; i++)
			Button (buttons[i], 2 - i, main.PostGamePopUp);
		main.pausedPopUp = new GameObject ("pausedPopUp");
		Button ("ResumeButton", 1, main.pausedPopUp);
		// A second mainMenuButton, under the pause popup; Find by name returns the first active
		// one, so which button a step taps depends on which popup is showing.
		Button ("mainMenuButton", -1, main.pausedPopUp);
		Sounds sounds = new GameObject ("Sounds").AddComponent<Sounds> ();
		sounds.shurikenHit = Sound (sounds.gameObject, "shurikenHit");
		sounds.playerHit = Sound (sounds.gameObject, "playerHit");
		// Above the lanes: a shuriken flying up at 1 unit a second reaches it about a second after
		// its collider turns on.
		GameObject player = new GameObject ("Player") { tag = "Player" };
		player.transform.position = new Vector3 (0, 2.4f, 0);
		// The 10 by 1 box centred at y 2.4 spans x -5 to 5 and y 1.9 to 2.9, so it covers every
		// lane the tests expect, from -4 to 4.
		player.AddComponent<Collider2D> ().size = new Vector2 (10, 1);
	}

	static GameObject Kept (string name)
	{
		GameObject o = new GameObject (name);
		o.AddComponent<DontDestoryObjectBetweenLevels> ();
		return o;
	}

	static GameObject MakeCamera ()
	{
		// The name matters: Camera.main looks up an active object called MainCamera.
		GameObject o = new GameObject ("MainCamera");
		o.transform.position = new Vector3 (0, 0, -10);
		o.AddComponent<Camera> ();
		return o;
	}

	/// <summary>
	/// A 3 by 0.8 box in x and y; raycasts ignore z. A parented button takes its popup's active
	/// state through activeInHierarchy.
	/// </summary>
	static GameObject Button (string name, float y, GameObject parent)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (0, y, 0);
		o.transform.parent = parent?.transform;
		o.AddComponent<Collider> ().size = new Vector3 (3, 0.8f, 1);
		return o;
	}

	static TextMesh Text (string name, float x)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, 4, 0);
		return o.AddComponent<TextMesh> ();
	}

	static AudioSource Sound (GameObject o, string clip)
	{
		AudioSource source = o.AddComponent<AudioSource> ();
		// A half-second clip; the tests expect the score sound's clone gone by 0.55 s.
		source.clip = new AudioClip { name = clip, length = 0.5f };
		return source;
	}

	/// <summary>Plays one step: wait S, tap X Y, tap NAME, key K or look.</summary>
	public static void Step (string line)
	{
		// Empty entries are dropped, so extra spaces between words do no harm.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		NumberStyles n = NumberStyles.Float;
		CultureInfo c = CultureInfo.InvariantCulture;
		// Only a two-word tap looks up a name; tap X Y has three words and is read as pixels
		// below.
		GameObject target = w.Length == 2 && w[0] == "tap" ? GameObject.Find (w[1]) : null;
		if (w.Length == 2 && w[0] == "wait" && float.TryParse (w[1], n, c, out float seconds)) {
			// Steps of 1/60 s: wait 0.1 runs 6 frames and wait 3.1 runs 186. With timeScale 0 the
			// frames still run but the clock stands still.
			for (int i = 0; i < Math.Round (seconds * 60) && !Host.quit; i++)
				Host.Frame (1 / 60f);
		} else if (w.Length == 3 && w[0] == "tap" && float.TryParse (w[1], n, c, out float x) && float.TryParse (w[2], n, c, out float y)) {
			// One frame follows each tap or key, since Frame clears the input at its end.
			Host.Tap (x, y);
			Host.Frame (1 / 60f);
		} else if (target != null && Camera.main != null) {
			// A named tap aims at the object's screen point: PlayButton at (0, 1), with 10/1080
			// world units a pixel, lands at (960, 648) on the default screen. It needs a main
			// camera, so nothing can be tapped by name in the logo scene.
			Vector3 p = Camera.main.WorldToScreenPoint (target.transform.position);
			Host.Tap (p.x, p.y);
			Host.Frame (1 / 60f);
		} else if (w.Length == 2 && w[0] == "key" && Enum.TryParse (w[1], out KeyCode key)) {
			Host.Key (key);
			Host.Frame (1 / 60f);
		} else if (w.Length == 1 && w[0] == "look") {
			// Lists active objects with positions and any text on one line each, then the labels
			// drawn by the last frame's OnGUI.
			foreach (GameObject o in Host.objects.Where (o => o.activeInHierarchy)) {
				Vector3 p = o.transform.position;
				string text = o.GetComponent<TextMesh> ()?.text;
				Host.Print (string.Format (c, "{0} at ({1:0.##}, {2:0.##}, {3:0.##})", o.name, p.x, p.y, p.z) + (text == null ? "" : ": " + text.Replace ("\n", " ")));
			}
			Host.Print ("GUI: " + string.Join (" ", Host.labels));
		} else
			Host.Print ("can't read step: " + line);
	}
}

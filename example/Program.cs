// The game's start: plays the engine's part. It builds the scenes from the scripts of src/, reads
// commands from standard input, runs the frames and prints what the scripts did.
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the scripts: each command changes shared static state (Input,
/// PlayerPrefs, Scene.objects) or runs frames. When a frame ends with a script having changed
/// Application.loadedLevelName, the scene of that name is rebuilt here.
/// </summary>
public static class Program {

	const string Help = "commands: touch X Y | release | tilt X | frames N | hit TAG Z | pref KEY N | scene NAME | show";

	/// <summary>
	/// Reads until standard input ends or a script has called Application.Quit, which sets
	/// isPlaying to false.
	/// </summary>
	public static void Main () {
		Load("Menu");
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	public static void Run (string line) {
		string[] word = line.Split(' ');
		try {
			switch (word[0]) {
			// The touch stays down until a release command, so every frame run meanwhile sees the
			// same finger. A later touch command moves it without lifting it.
			case "touch": Input.touches = new[] { new Touch { position = new Vector2(float.Parse(word[1]), float.Parse(word[2])) } }; break;
			case "release": Input.touches = new Touch[0]; break;
			case "tilt": Input.acceleration = new Vector3(float.Parse(word[1]), 0, 0); break;
			case "frames":
				for (int n = int.Parse(word[1]); n > 0 && Application.isPlaying; n--) Frame();
				break;
			// The tag is every word between the command and the last one. "hit Haus L 100" splits
			// into four words, Join takes two from index 1 to give "Haus L", and z is 100. With no
			// argument the count is -1, Join throws, and the catch below prints the help.
			case "hit": Hit(string.Join(" ", word, 1, word.Length - 2), float.Parse(word[word.Length - 1])); break;
			case "pref": PlayerPrefs.SetInt(word[1], int.Parse(word[2])); break;
			// Substring(6) skips "scene " and keeps the rest whole, so "scene Scene 1" loads
			// "Scene 1".
			case "scene": Load(line.Substring(6)); break;
			case "show":
				foreach (GameObject o in Scene.objects) Console.WriteLine(Show(o));
				break;
			default: Console.WriteLine(Help); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine(Help);
		}
	}

	/// <summary>
	/// One frame of 1/60 s; then the scene that a script loaded is built, or the quit is told.
	/// </summary>
	static void Frame () {
		// Kept from before the frame, because a script asks for a scene only by calling LoadLevel,
		// which records the name and nothing more.
		string level = Application.loadedLevelName;
		Scene.Frame(1 / 60f);
		if (!Application.isPlaying) {
			Console.WriteLine("quit");
		} else if (Application.loadedLevelName != level) {
			Console.WriteLine("scene " + Application.loadedLevelName);
			Load(Application.loadedLevelName);
		}
	}

	/// <summary>
	/// Empties the scene and builds the one of that name; any other name than "Menu" and
	/// "Scene 1" stays empty, its scripts not being part of this code.
	/// </summary>
	public static void Load (string name) {
		Application.LoadLevel(name);
		// Each new GameObject adds itself to Scene.objects, so clearing first leaves only what the
		// builder below makes. Input, PlayerPrefs and Time carry over from the old scene.
		Scene.objects.Clear();
		Screen.height = 480;
		if (name == "Menu") Menu();
		if (name == "Scene 1") Scene1();
	}

	static void Menu () {
		// Menu buttons are 100x60 boxes at y 20, placed every 120 pixels from x 20. A touch at
		// (50, 50) lands on Play and one at (550, 50) on Credits; the panels start hidden.
		GUITexture play = Box("Play", 20, 20, 100, 60, true);
		play.gameObject.AddComponent<PlayButton>().Play = play;
		GUITexture tutorial = Box("Tutorial", 140, 20, 100, 60, true);
		tutorial.gameObject.AddComponent<TutorialButton>().Play = tutorial;
		Box("Shop", 260, 20, 100, 60, true).gameObject.AddComponent<ShopButton>();
		GUITexture quit = Box("Quit", 380, 20, 100, 60, true);
		quit.gameObject.AddComponent<Quit>().QuitButton = quit;

		Credits credits = Box("Credits", 500, 20, 100, 60, true).gameObject.AddComponent<Credits>();
		credits.CreditsButton = credits.GetComponent<GUITexture>();
		credits.CreditsBox = Box("Credits Box", 20, 100, 300, 360, false);

		Highscore highscore = Box("Highscore", 620, 20, 100, 60, true).gameObject.AddComponent<Highscore>();
		highscore.CreditsButton = highscore.GetComponent<GUITexture>();
		highscore.CreditsBox = Box("Highscore Box", 340, 100, 300, 360, false);
		highscore.HighscoreText = Text("Highscore Text", "", false);
		highscore.OnlineHighscores = Box("Online Highscores", 390, 120, 200, 60, false);

		Settings settings = Box("Settings", 740, 20, 100, 60, true).gameObject.AddComponent<Settings>();
		settings.SettingsButton = settings.GetComponent<GUITexture>();
		settings.Settingsbox = Box("Settings Box", 660, 100, 300, 360, false);
		settings.Checked = new Texture { name = "Checked" };
		settings.Unchecked = new Texture { name = "Unchecked" };
		settings.EnablePlayGames = Text("Play Games Label", "Play Games", false);
		settings.EnablePlayGamesBox = Box("Play Games Box", 680, 380, 60, 60, false);
		settings.Sensitivity = Text("Sensitivity", "", false);
		settings.SensLeft = Box("Sensitivity Left", 680, 120, 60, 60, false);
		settings.SensRight = Box("Sensitivity Right", 880, 120, 60, 60, false);

		new GameObject("Play Games").AddComponent<PlayGames>();
		Text("Coins", "", true).gameObject.AddComponent<ShowCoins>();
	}

	static void Scene1 () {
		GameObject spieler = new GameObject("Spieler");
		spieler.AddComponent<Score>();

		HatManager hats = new GameObject("Hat Manager").AddComponent<HatManager>();
		hats.Hats = new GameObject[3];
		for (int i = 0; i < hats.Hats.Length; i++) {
			hats.Hats[i] = new GameObject("Hat " + i);
			hats.Hats[i].AddComponent<Renderer>().enabled = false;
		}

		GameObject armature = new GameObject("Armature");
		Animation animation = armature.AddComponent<Animation>();
		// Lengths are in seconds. The ride and the slide idle loop for ever, while slide in and
		// slide out last 0.5 s, which is 30 frames of 1/60 s. After that Animation.clip turns
		// null.
		animation.AddClip("Armature|Bellevex Fahren", float.PositiveInfinity);
		animation.AddClip("Armature|Bellevex Slide in", 0.5f);
		animation.AddClip("Armature|Bellevex Slide Idle", float.PositiveInfinity);
		animation.AddClip("Armature|Bellevex Slide Out", 0.5f);
		armature.AddComponent<BellevexArmature>();

		new GameObject("Empty Movement").AddComponent<EmptyMovement>().klammer = 3;
		new GameObject("New Empty M").AddComponent<NewEmptyM>().Poses = new Vector3[3];

		GameObject kamera = new GameObject("Kamera");
		kamera.transform.position = new Vector3(0, 3, -6);
		kamera.AddComponent<KameraBewegung>().Spieler = spieler;

		Ereaser ereaser = new GameObject("Ereaser").AddComponent<Ereaser>();
		ereaser.transform.position = new Vector3(0, 0, -10);
		// Only this script's own fields are set here. The tests expect a piece hit at z 100 to
		// come back at 180, ten times panels further on.
		ereaser.panels = 8;
		ereaser.Spieler = spieler;
		ereaser.Patterns = new GameObject[10];
		// The names "Pattern 0" to "Pattern 9" put the index at character 8, which the tests read
		// from each clone's name.
		for (int i = 0; i < ereaser.Patterns.Length; i++) ereaser.Patterns[i] = Prefab("Pattern " + i, "Pattern", 0);
		ereaser.HäuserL = new[] { Prefab("Haus L 0", "Haus L", 90), Prefab("Haus L 1", "Haus L", 90) };
		ereaser.HäuserR = new[] { Prefab("Haus R 0", "Haus R", 270), Prefab("Haus R 1", "Haus R", 270) };
	}

	static GUITexture Box (string name, float x, float y, float width, float height, bool on) {
		GUITexture box = new GameObject(name).AddComponent<GUITexture>();
		box.pixelInset = new Rect(x, y, width, height);
		box.enabled = on;
		return box;
	}

	static GUIText Text (string name, string text, bool on) {
		GUIText guiText = new GameObject(name).AddComponent<GUIText>();
		guiText.text = text;
		guiText.enabled = on;
		return guiText;
	}

	/// <summary>
	/// A prefab handed to a script: kept out of the scene.
	/// </summary>
	static GameObject Prefab (string name, string tag, float yaw) {
		GameObject prefab = new GameObject(name);
		prefab.tag = tag;
		prefab.transform.eulerAngles = new Vector3(0, yaw, 0);
		// The constructor has already put the prefab into the scene. Taking it out keeps it from
		// Show and from searches of Scene.objects, while Instantiate can still copy it.
		Scene.objects.Remove(prefab);
		return prefab;
	}

	/// <summary>
	/// An object with that tag at z enters the eraser's trigger.
	/// </summary>
	static void Hit (string tag, float z) {
		GameObject piece = new GameObject(tag);
		piece.tag = tag;
		piece.transform.position = new Vector3(0, 0, z);
		// SendMessage calls OnTriggerEnter on each script of the Ereaser object that has one. With
		// no Ereaser, as in the menu, nobody is told, but the piece has still joined the scene.
		Scene.objects.Find(o => o.name == "Ereaser")?.SendMessage("OnTriggerEnter", piece.AddComponent<Collider>());
	}

	static string Show (GameObject o) {
		string line = o.name + " " + o.transform.position + " " + o.transform.eulerAngles;
		GUITexture texture = o.GetComponent<GUITexture>();
		if (texture != null) line += " " + texture.pixelInset + (texture.enabled ? " on" : " off") + (texture.texture != null ? " " + texture.texture.name : "");
		GUIText text = o.GetComponent<GUIText>();
		if (text != null) line += (text.enabled ? " on" : " off") + " \"" + text.text + "\"";
		if (o.renderer != null) line += o.renderer.enabled ? " shown" : " hidden";
		Animation animation = o.GetComponent<Animation>();
		if (animation != null) line += " playing " + animation.clip;
		return line;
	}
}

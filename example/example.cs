// The start: the part that Unity plays on a phone. It builds the game's levels, feeds typed touches
// and keys to the engine stand-in as frames and prints what the screen shows.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class example {
	// The levels in build order.
	public static readonly string[] levels = { "MainMenu", "InGame", "StatisticsMenu", "OptionsMenu" };

	// The optional argument names the data folder.
	public static void Main(string[] args) {
		Begin(args.Length > 0 ? args[0] : ".");
		Console.Write(Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line);
			Console.Write(Show());
		}
	}

	public static void Begin(string dataFolder) {
		Application.persistentDataPath = dataFolder;
		Engine.Begin(levels, new Action[] { MainMenu, InGame, StatisticsMenu, OptionsMenu });
	}

	// PHASE X Y: one frame with one touch; escape: one frame with Escape down; wait N: N frames.
	public static void Command(string line) {
		string[] words = line.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		TouchPhase phase;
		float x = 0, y = 0;
		int frames = 0;
		if (words.Length == 3 && Enum.TryParse(words[0], true, out phase) && !char.IsDigit(words[0][0])
			&& float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Touch touch = new Touch();
			touch.phase = phase;
			touch.position = new Vector2(x, y);
			Engine.Frame(new Touch[] { touch }, false);
		} else if (words.Length == 1 && words[0] == "escape") {
			Engine.Frame(new Touch[0], true);
		} else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out frames)) {
			for (int i = 0; i < frames; i++) Engine.Frame(new Touch[0], false);
		} else {
			Console.WriteLine("commands: PHASE X Y (began, moved, stationary, ended, canceled), escape, wait N");
		}
	}

	// The loaded level's name, then each object that shows, with its position, its text and its
	// colour where that is not opaque white.
	public static string Show() {
		StringBuilder screen = new StringBuilder(levels[Application.loadedLevel] + "\n");
		foreach (GameObject o in Engine.objects) {
			bool drawn = o.renderer != null && o.renderer.enabled;
			bool written = o.guiText != null && o.guiText.enabled;
			if (!drawn && !written) continue;
			screen.Append("  " + o.name + " " + Number(o.transform.position.x) + "," + Number(o.transform.position.y));
			if (written) screen.Append(" \"" + o.guiText.text + "\"");
			if (drawn) {
				Color c = o.renderer.material.color;
				string colour = Number(c.r) + "," + Number(c.g) + "," + Number(c.b) + "," + Number(c.a);
				if (colour != "1,1,1,1") screen.Append(" colour " + colour);
			}
			screen.Append("\n");
		}
		return screen.ToString();
	}

	static string Number(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

	// A drawn object without a collider.
	static GameObject Label(string name, float x, float y, float z = 0) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.AddComponent<Renderer>();
		return o;
	}

	// A drawn object with a box collider; a lower z is in front.
	static GameObject Button(string name, float x, float y, float width, float height, float z = 0) {
		GameObject o = Label(name, x, y, z);
		o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return o;
	}

	static GUIText Text(string name, float x, float y) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o.AddComponent<GUIText>();
	}

	static void MainMenu() {
		new GameObject("MainMenu").AddComponent<mainMenu>();
		Button("StartButton", 640, 480, 400, 100);
		Label("StartOption", 640, 480);
		Button("StatisticsButton", 640, 360, 400, 100);
		Label("StatisticsOption", 640, 360);
		Button("OptionsButton", 640, 240, 400, 100);
		Label("OptionOption", 640, 240);
	}

	static void InGame() {
		GameObject round = new GameObject("Buttons");
		mainGame game = round.AddComponent<mainGame>();
		round.AddComponent<AudioSource>().clip = "ButtonTap";
		round.AddComponent<AudioSource>().clip = "ButtonFail";
		// A 3 by 3 grid of the round's buttons.
		for (int i = 0; i < 9; i++) {
			Button("Button" + (i + 1), 440 + i % 3 * 200, 160 + i / 3 * 200, 160, 160).transform.SetParent(round.transform);
		}
		game.scoreText = Text("ScoreText", 640, 680);
		game.countDownText = Text("CountDownText", 640, 360);
		Button("PauseMenuButton", 1220, 660, 80, 80);
		Label("LostLive1", 60, 660);
		Label("LostLive2", 140, 660);
		Label("LostLive3", 220, 660);

		// The pause and lose menus lie over the grid, their buttons in front of its buttons.
		game.pauseMenuSprite = Label("PauseMenu", 640, 360, -1).AddComponent<pauseMenu>();
		game.pauseMenuSprite.highScoreNumber = Text("HighScorePause", 760, 480);
		Label("PauseMenuLabel", 640, 600);
		Label("HighScoreFontPause", 540, 480);
		Button("PauseContinueButton", 640, 360, 400, 100, -2);
		Label("ContinuePause", 640, 360);
		Button("PauseRestartButton", 640, 240, 400, 100, -2);
		Label("RetryPause", 640, 240);
		Button("PauseMainMenuButton", 640, 120, 400, 100, -2);
		Label("MenuPause", 640, 120);

		GameObject lose = Label("LoseMenu", 640, 360, -1);
		lose.AddComponent<AdMobPlugin>();
		game.loseMenuSprite = lose.AddComponent<loseMenu>();
		game.loseMenuSprite.highScoreNumber = Text("HighScoreLose", 760, 480);
		Label("GameOverMenuLabel", 640, 600);
		Label("HighScoreFontLose", 540, 480);
		Button("LoseRestartButton", 640, 360, 400, 100, -2);
		Label("RetryLose", 640, 360);
		Button("LoseMenuButton", 640, 240, 400, 100, -2);
		Label("MenuLose", 640, 240);
		Button("ShareScoreLabel", 560, 120, 300, 100, -2);
		Label("FacebookLogo", 800, 120);
	}

	static void StatisticsMenu() {
		statisticsMenu menu = new GameObject("StatisticsMenu").AddComponent<statisticsMenu>();
		menu.highScoreNumber = Text("HighScoreNumber", 640, 480);
		Button("ShareScoreLabel", 640, 300, 400, 100);
		Button("MainMenuButton", 640, 120, 400, 100);
		Label("BackLabel", 640, 120);
	}

	static void OptionsMenu() {
		optionsMenu menu = new GameObject("OptionsMenu").AddComponent<optionsMenu>();
		Button("ResetScoreLabelButton", 640, 480, 400, 100);
		Button("MainMenuButton", 640, 120, 400, 100);
		Label("BackLabel", 640, 120);
		// The prompt, clear of the menu's own buttons.
		menu.resetScoreSprite = Label("ConfirmResetScore", 640, 300, -1).AddComponent<confirmResetScore>();
		Button("ResetYesButton", 520, 300, 200, 80, -2);
		Button("ResetNoButton", 760, 300, 200, 80, -2);
	}
}

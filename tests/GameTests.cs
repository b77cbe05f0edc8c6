using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, at MainMenu, with its own data folder.
public class GameTests : IDisposable {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test saves into its own folder, and
	/// Dispose deletes it.
	/// </summary>
	private string folder = Directory.CreateTempSubdirectory().FullName;
	private StringWriter output = new StringWriter();

	public GameTests() {
		// Redirected before Begin, so anything printed while MainMenu is built is captured too.
		Console.SetOut(output);
		// Begin clears Engine.quit and loads MainMenu at once, so a test can call it again to go
		// back to the menu.
		example.Begin(folder);
	}

	public void Dispose() {
		Directory.Delete(folder, true);
	}

	static void Do(params string[] commands) {
		foreach (string command in commands) example.Command(command);
	}

	static string Level() { return example.levels[Application.loadedLevel]; }

	/// <summary>
	/// Throws if the loaded level has no object of that name.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name).renderer.enabled; }

	/// <summary>
	/// Gives null for a hidden text, so Assert.Null means hidden, not empty.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).guiText.enabled ? GameObject.Find(name).guiText.text : null; }

	// The first of the round's buttons that is lit, or dark.
	static GameObject GridButton(bool lit) {
		// Searches Button1 to Button9 in order and throws if none is in the wanted state.
		return Enumerable.Range(1, 9).Select(i => GameObject.Find("Button" + i)).First(b => b.renderer.enabled == lit);
	}

	static void Tap(GameObject button) {
		// Grid positions are whole numbers, for example 640 and 360, so the typed command has no
		// decimal part for Command to parse.
		Do("ended " + button.transform.position.x + " " + button.transform.position.y);
	}

	// Taps a dark button until the round is lost, waiting out each countdown.
	static void LoseRound() {
		// 640,360 is Button5's centre (i = 4: x = 440 + 1 * 200, y = 160 + 1 * 200).
		Do("ended 640 360", "wait 181", "ended 640 360", "wait 181", "ended 640 360");
	}

	[Fact]
	public void MainMenuLeadsToEachLevelHighlightsAndQuits() {
		Do("moved 640 480");
		Assert.Contains("StartOption 640,480 colour 0,0,0,1", example.Show());
		Do("moved 10 10");
		Assert.Contains("StartOption 640,480\n", example.Show());
		Do("ended 640 480");
		Assert.Equal("InGame", Level());
		// Each Begin returns to MainMenu before the next menu button is tapped.
		example.Begin(folder);
		Do("ended 640 360");
		Assert.Equal("StatisticsMenu", Level());
		example.Begin(folder);
		Do("ended 640 240");
		Assert.Equal("OptionsMenu", Level());
		example.Begin(folder);
		Do("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RoundScoresTapsAndLosesLivesToDarkTapsAndFades() {
		saveLoad.Save(0, 3);
		Do("ended 640 480", "wait 81");
		GameObject lit = GridButton(true);
		Tap(lit);
		Do("wait 1");
		Assert.Equal("1", Text("ScoreText"));
		Assert.False(lit.renderer.enabled);

		Tap(GridButton(false));
		Do("wait 1");
		Assert.True(Shown("LostLive3"));
		Assert.Equal("3", Text("CountDownText"));
		Do("wait 178");
		Assert.Equal("1", Text("CountDownText"));
		Do("wait 3");
		Assert.Null(Text("CountDownText"));

		// The 2000-frame bound makes the test fail rather than loop forever if LostLive2 never
		// shows.
		for (int i = 0; i < 2000 && !Shown("LostLive2"); i++) Do("wait 1");
		Assert.True(Shown("LostLive2"));
		Assert.Equal("1", Text("ScoreText"));

		Do("wait 181");
		Tap(GridButton(false));
		Assert.True(Shown("LostLive1"));
		Assert.True(Shown("LoseMenu"));
		saveLoad.Load();
		Assert.Equal(1, saveLoad.highScore);
		Assert.Equal(4, saveLoad.gameOverCount);
	}

	[Fact]
	public void PauseMenuShowsTheSavedHighScoreAndLeads() {
		saveLoad.Save(7, 0);
		Do("ended 640 480", "ended 1220 660");
		Assert.True(Shown("PauseMenu"));
		Assert.Equal("7", Text("HighScorePause"));
		Do("ended 640 360");
		Assert.False(Shown("PauseMenu"));
		Do("wait 2");
		Assert.Equal("3", Text("CountDownText"));
		Do("wait 181");
		Assert.Null(Text("CountDownText"));

		Do("escape");
		Assert.True(Shown("PauseMenu"));
		Do("ended 640 240");
		Assert.Equal("InGame", Level());
		Assert.False(Shown("PauseMenu"));
		Do("escape", "ended 640 120");
		Assert.Equal("MainMenu", Level());
	}

	[Fact]
	public void LoseMenuFadesInShowsAnInterstitialOnEvenCountsAndLeads() {
		saveLoad.Save(5, 1);
		Do("ended 640 480");
		Assert.Contains("AdMob: banner", output.ToString());
		LoseRound();
		Assert.True(Shown("LoseMenu"));
		Assert.Null(Text("HighScoreLose"));
		Assert.Contains("AdMob: interstitial shown", output.ToString());
		Do("wait 160");
		Assert.Null(Text("HighScoreLose"));
		Do("wait 10");
		Assert.Equal("5", Text("HighScoreLose"));

		Do("ended 640 360");
		Assert.Equal("InGame", Level());
		Assert.False(Shown("LoseMenu"));
		output.GetStringBuilder().Clear();
		LoseRound();
		Assert.DoesNotContain("interstitial", output.ToString());
		Do("wait 170", "ended 640 240");
		Assert.Equal("MainMenu", Level());
	}

	[Fact]
	public void StatisticsShowTheSavedHighScoreAndGoBack() {
		saveLoad.Save(12, 0);
		Do("ended 640 360", "wait 1");
		Assert.Equal("12", Text("HighScoreNumber"));
		Do("ended 640 120");
		Assert.Equal("MainMenu", Level());
		Do("ended 640 360", "escape");
		Assert.Equal("MainMenu", Level());
	}

	[Fact]
	public void ShareOpensFacebooksDialogWithTheHighScore() {
		saveLoad.Save(42, 0);
		Do("ended 640 360", "ended 640 300");
		// The quote is escaped, so its spaces become %20 and "[^ ]*" can run on up to 42.
		Assert.Matches("open URL: https://www.facebook.com/sharer/sharer.php\\?u=.*&quote=[^ ]*42", output.ToString());
	}

	[Fact]
	public void ResetPromptZeroesTheHighScoreOnlyOnYes() {
		saveLoad.Save(9, 4);
		Do("ended 640 240");
		Assert.False(Shown("ConfirmResetScore"));
		Do("ended 640 480");
		Assert.True(Shown("ConfirmResetScore"));
		Do("ended 760 300");
		Assert.False(Shown("ConfirmResetScore"));
		saveLoad.Load();
		Assert.Equal(9, saveLoad.highScore);

		// Yes must read the game-over count from the file, not from memory.
		saveLoad.gameOverCount = 0;
		// 520,300 is ResetYesButton; 760,300, tapped earlier, is ResetNoButton.
		Do("ended 640 480", "ended 520 300");
		Assert.False(Shown("ConfirmResetScore"));
		saveLoad.Load();
		Assert.Equal(0, saveLoad.highScore);
		Assert.Equal(4, saveLoad.gameOverCount);
	}

	[Fact]
	public void SaveFileGivesBothValuesBackAndNoFileChangesNothing() {
		saveLoad.Save(8, 3);
		saveLoad.highScore = 0;
		saveLoad.gameOverCount = 0;
		saveLoad.Load();
		Assert.Equal(8, saveLoad.highScore);
		Assert.Equal(3, saveLoad.gameOverCount);
		// With the save file deleted, Load is expected to leave both values unchanged.
		File.Delete(Path.Combine(folder, "usrDat.pmn"));
		saveLoad.Load();
		Assert.Equal(8, saveLoad.highScore);
		Assert.Equal(3, saveLoad.gameOverCount);
	}
}

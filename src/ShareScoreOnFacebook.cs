using UnityEngine;
using System;

/// <summary>
/// Shares the high score through Facebook's web share dialog, which the phone's browser opens.
/// </summary>
public static class ShareScoreOnFacebook {

	private const string GAME_URL = "YOUR_GAME_URL";

	public static void ShareScoreOnFB (int highScore) {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(GAME_URL)
			+ "&quote=" + Uri.EscapeDataString("My high score is " + highScore + "!"));
	}
}

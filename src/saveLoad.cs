/*
 * Persists the high score and game-over count as two 32-bit integers in one binary file under the
 * persistent data path, and reads them back into static fields.
 */
using UnityEngine;
using System.IO;


public static class saveLoad
{
	public static int highScore;
	public static int gameOverCount;

	public static void Save (int newHighScore, int newGameOverCount)
	{
		highScore = newHighScore;
		FileStream file = File.Create (Application.persistentDataPath   + "/usrDat.pmn");
		BinaryWriter writer = new BinaryWriter (file);
		
		writer.Write (highScore);
		writer.Write (newGameOverCount);
		writer.Flush ();
		file.Close ();

	}
	public static void Load ()
	{
		// With no file, the fields keep their current values, zero before any load.
		if (File.Exists (Application.persistentDataPath  + "/usrDat.pmn")) {
			FileStream file = File.Open (Application.persistentDataPath   + "/usrDat.pmn", FileMode.Open);
			BinaryReader reader = new BinaryReader (file);

			highScore = reader.ReadInt32 ();
			gameOverCount = reader.ReadInt32 ();
			file.Close ();
		}
	}
}

/*
 * Open resets static flags and prefs left by earlier tests, then builds the level; Run feeds text
 * commands and returns what they printed; Count counts a line in that output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static GameManager Open(string soundOn = "True", int best = 0, RuntimePlatform platform = RuntimePlatform.WindowsEditor)
	{
		Application.platform = platform;
		GameManager.isSnipper = false;
		RocketSoldierAI.isRocketFire = HeliAI.heliEnemiesJumpOut = HeliAIReturn.heliDepart = HeliScriptInvoke.shouldInstantiateHeliEnemy = false;
		PlayerPrefs.SetString("SoundOn", soundOn);
		PlayerPrefs.SetInt("bestScore", best);
		Commands.Open();
		return Commands.Game;
	}

	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Commands.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Split gives one more piece than there are matches, e.g. "ab ab" split by "ab" gives three.
	/// </summary>
	public static int Count(string output, string line) => output.Split(line).Length - 1;
}

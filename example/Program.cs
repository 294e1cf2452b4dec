/*
 * The first argument, if given, names the platform. Each input line then runs until input ends or
 * the example stops.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0)
			Application.platform = Enum.Parse<RuntimePlatform>(args[0], true);
		Commands.Open();
		Console.WriteLine(Commands.Status());
		string line;
		while (!Commands.stopped && (line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}

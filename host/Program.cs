// The start: plays the engine's part around the game (scene loaders, frames, typed actions).
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		GameHost.start();
		string line;
		while (!GameHost.quitRequested && (line = Console.ReadLine()) != null)
		{
			string output = GameHost.act(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
		return 0;
	}
}

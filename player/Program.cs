using System;

/// <summary>
/// The console player: starts at scene 0 (or the scene named by the first argument), then runs one
/// typed command a line until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		GamePlayer player = new GamePlayer();
		try
		{
			Console.Write(player.Start(args.Length > 0 ? args[0] : "0"));
		}
		catch (ArgumentException e)
		{
			Console.WriteLine("! " + e.Message);
			return 1;
		}
		string line;
		while (!player.Quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			try
			{
				Console.Write(player.Do(line));
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("! " + e.Message);
			}
		}
		return 0;
	}
}

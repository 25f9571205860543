using System;
using System.IO;

/// <summary>
/// Starts the game in the stand-in for the Unity player and plays the commands, one a line, of the
/// file named as the argument, else of standard input: tap NAME, wait SECONDS, show. Lines starting
/// with # are skipped; --seed N seeds Random so that a run can be repeated.
/// </summary>
public static class Program {
	public static int Main (string[] args) {
		int seed = Environment.TickCount;
		TextReader input = Console.In;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--seed") {
				seed = int.Parse (args[++i]);
			} else {
				input = File.OpenText (args[i]);
			}
		}
		var game = new Game (seed);
		string line;
		while ((line = input.ReadLine ()) != null) {
			var words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith ("#")) {
				continue;
			}
			Console.WriteLine ("> " + line.Trim ());
			if (words[0] == "tap" && words.Length == 2) {
				game.Tap (words[1]);
			} else if (words[0] == "wait" && words.Length == 2) {
				game.Wait (float.Parse (words[1], System.Globalization.CultureInfo.InvariantCulture));
			} else if (words[0] == "show") {
				Console.WriteLine (game.Show ());
			} else {
				Console.WriteLine ("unknown command: " + line.Trim () + " (tap NAME, wait SECONDS, show)");
			}
		}
		return 0;
	}
}

// Stand-in for the game's server, as a console program: `Server PORT` or `Server PREFIX` serves on
// http://127.0.0.1:PORT/ or on the given loopback prefix until it is stopped.
using System;
using System.Threading;

public static class Program {
	public static void Main (string[] args) {
		string prefix = int.TryParse (args [0], out int port) ? "http://127.0.0.1:" + port + "/" : args [0];
		new DailyServer (prefix).Start ();
		Console.WriteLine ("Server stand-in listening on " + prefix);
		Thread.Sleep (Timeout.Infinite);
	}
}

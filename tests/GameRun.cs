// Test helper: the server stand-in on a free loopback port, a PlayerPrefs file of the test's own and
// the example's scene, driven by the host's commands, with the game's log captured.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public sealed class GameRun : IDisposable {
	public readonly string address = NewAddress ();
	public readonly DailyServer server;
	readonly string prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json");
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;

	public GameRun (bool serve = true) {
		if (serve) {
			server = new DailyServer (address);
			server.Start ();
		}
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefs);
		Console.SetOut (log);
		Restart ();
	}

	public string Log { get { return log.ToString (); } }
	public GameController Game { get { return GameObject.FindWithTag ("GameController").GetComponent<GameController> (); } }
	public BadukController Board { get { return GameObject.FindWithTag ("BadukController").GetComponent<BadukController> (); } }

	/// <summary>
	/// The first page under the Background.
	/// </summary>
	public static GameObject Page { get { return GameObject.Find ("Background").transform.GetChild (0).gameObject; } }

	/// <summary>
	/// A new start of the game with the same PlayerPrefs file.
	/// </summary>
	public void Restart () {
		Scene.Build (address);
	}

	public void Do (params string[] commands) {
		foreach (string c in commands)
			Host.Run (c);
	}

	/// <summary>
	/// Runs frames until the condition holds, at most for the given seconds.
	/// </summary>
	public void Until (Func<bool> done, float seconds = 5) {
		DateTime end = DateTime.Now.AddSeconds (seconds);
		while (!done () && DateTime.Now < end)
			Player.Frame ();
		Assert.True (done (), "timed out; log:\n" + Log);
	}

	public int Count (string text) {
		return Log.Split (text).Length - 1;
	}

	public string Text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	public void OpenTodaySet () {
		int loads = Count ("rate size");
		Do ("click Drawer", "click Today's set");
		Until (() => Count ("rate size") > loads);
	}

	public void OpenEasy () {
		OpenTodaySet ();
		Do ("click Easy");
		Until (() => GameObject.Find ("BoardTitle") != null && Text ("BoardTitle") != "" && !Board.wait_ai_);
	}

	/// <summary>
	/// Plays at a board point, as the README tells, and waits for the server's answer.
	/// </summary>
	public void Play (int row, int column) {
		int answers = Count ("processresponse");
		Do (string.Format (CultureInfo.InvariantCulture, "tap {0} {1}", 153 + 71.25f * column, 1601 - 71.25f * row));
		Until (() => Count ("processresponse") > answers);
	}

	public void Dispose () {
		server?.Stop ();
		Console.SetOut (console);
		DailyServer.Now = () => DateTime.Now;
		File.Delete (prefs);
	}

	/// <summary>
	/// A loopback address on a port that is free now.
	/// </summary>
	public static string NewAddress () {
		TcpListener l = new TcpListener (IPAddress.Loopback, 0);
		l.Start ();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop ();
		return "http://127.0.0.1:" + port + "/";
	}

	/// <summary>
	/// A server of the test's own that gives every request the same reply; it is stopped on Dispose.
	/// </summary>
	public static IDisposable Canned (string address, string reply) {
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add (address);
		listener.Start ();
		Task.Run (async () => {
			while (listener.IsListening) {
				HttpListenerContext c = await listener.GetContextAsync ();
				byte[] body = Encoding.UTF8.GetBytes (reply);
				c.Response.OutputStream.Write (body, 0, body.Length);
				c.Response.Close ();
			}
		});
		return listener;
	}
}

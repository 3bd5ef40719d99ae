// The host's part: runs the game's player loop and takes commands, one a line, on standard input:
// click TEXT, tap X Y, wait S, show. The game's log is printed as it comes.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static void Main (string[] args) {
		Scene.Build (args.Length > 0 ? args [0] : GameController.api_adr);
		BlockingCollection<string> lines = new BlockingCollection<string> ();
		Task.Run (() => {
			string line;
			while ((line = Console.ReadLine ()) != null)
				lines.Add (line);
			lines.CompleteAdding ();
		});
		while (!lines.IsCompleted) {
			if (lines.TryTake (out string line)) {
				if (Console.IsInputRedirected)
					Console.WriteLine ("> " + line);
				Run (line);
			} else {
				Player.Frame ();
			}
		}
	}

	/// <summary>
	/// Carries out one command, running the frames it needs.
	/// </summary>
	public static void Run (string line) {
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words [1].Trim () : string.Empty;
		switch (words [0]) {
		case "click":
			Player.Frame (() => {
				Button button = FindButton (rest);
				if (button == null)
					Console.WriteLine ("No button: " + rest);
				else
					button.onClick.Invoke ();
			});
			break;
		case "tap":
			string[] xy = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			Input.Press (new Vector3 (float.Parse (xy [0], CultureInfo.InvariantCulture), float.Parse (xy [1], CultureInfo.InvariantCulture), 0));
			Player.Frame ();
			Input.Release ();
			Player.Frame ();
			break;
		case "wait":
			Player.RunFor (float.Parse (rest, CultureInfo.InvariantCulture));
			break;
		case "show":
			Console.Write (Show ());
			break;
		case "":
			break;
		default:
			Console.WriteLine ("Commands: click TEXT, tap X Y, wait S, show");
			break;
		}
	}

	/// <summary>
	/// The active, enabled button whose name or label is the text.
	/// </summary>
	public static Button FindButton (string text) {
		foreach (GameObject g in Player.Walk ()) {
			Button b = g.GetComponent<Button> ();
			if (b != null && b.enabled && (g.name == text || g.GetComponentInChildren<Text> ()?.text == text))
				return b;
		}
		return null;
	}

	/// <summary>
	/// The screen as text: each active Text and RawImage in hierarchy order.
	/// </summary>
	public static string Show () {
		StringBuilder screen = new StringBuilder ();
		foreach (GameObject g in Player.Walk ()) {
			Text t = g.GetComponent<Text> ();
			if (t != null)
				screen.AppendLine ("Text " + g.name + ": " + t.text.Replace ("\n", " / "));
			RawImage r = g.GetComponent<RawImage> ();
			if (r != null)
				screen.AppendLine ("RawImage " + g.name + " " + r.color + " at " + g.GetComponent<RectTransform> ().anchoredPosition);
		}
		return screen.ToString ();
	}
}

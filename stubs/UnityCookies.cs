// Replacement for the UnityCookies plugin: cookies read from a reply's Set-Cookie header and sent
// back in a Cookie request header.
using System.Collections.Generic;
using UnityEngine;

public static class UnityCookies {
	/// <summary>
	/// The name and value of each cookie the reply sets; its attributes are left out.
	/// </summary>
	public static Dictionary<string, string> ParseCookies (WWW www) {
		Dictionary<string, string> cookies = new Dictionary<string, string> ();
		if (www.responseHeaders.TryGetValue ("SET-COOKIE", out string header)) {
			foreach (string cookie in header.Split (',')) {
				string pair = cookie.Split (';') [0];
				int eq = pair.IndexOf ('=');
				if (eq > 0)
					cookies [pair.Substring (0, eq).Trim ()] = pair.Substring (eq + 1).Trim ();
			}
		}
		return cookies;
	}

	public static Dictionary<string, string> GetCookieRequestHeader (Dictionary<string, string> cookies) {
		List<string> pairs = new List<string> ();
		foreach (KeyValuePair<string, string> c in cookies)
			pairs.Add (c.Key + "=" + c.Value);
		return new Dictionary<string, string> { { "Cookie", string.Join ("; ", pairs) } };
	}
}

// Stand-in for the game's server: today's set, the problem pick, moves and refresh over HTTP on a
// loopback prefix, each move judged against the solution lines of the problems in problems.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class DailyServer {
	/// <summary>
	/// The server's local clock; today's day number and the current time come from it.
	/// </summary>
	public static Func<DateTime> Now = () => DateTime.Now;

	class Problem {
		public string pan { get; set; }
		public int kill { get; set; }
		public int tries { get; set; }
		public int solves { get; set; }
		public int[][] lines { get; set; }
	}

	class Data {
		public Problem[] problems { get; set; }
	}

	/// <summary>
	/// Where a session stands: its picked level, the line it follows, the next point of that line,
	/// the position before it and its wins since the pick.
	/// </summary>
	class Session {
		public int level;
		public int line;
		public int step;
		public string position;
		public int wins;
	}

	readonly HttpListener listener = new HttpListener ();
	readonly string root;
	readonly Problem[] problems;
	readonly Dictionary<string, Session> sessions = new Dictionary<string, Session> ();

	public DailyServer (string prefix) {
		listener.Prefixes.Add (prefix);
		root = new Uri (prefix).AbsolutePath;
		string data = File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "problems.json"));
		problems = JsonSerializer.Deserialize<Data> (data).problems;
	}

	public void Start () {
		listener.Start ();
		Task.Run (Serve);
	}

	public void Stop () {
		listener.Close ();
	}

	static int Today () {
		return (Now ().Date - new DateTime (2000, 1, 1)).Days;
	}

	/// <summary>
	/// Serves until stopped; a request that fails on its way, such as one the listener has already
	/// refused, is passed over.
	/// </summary>
	async Task Serve () {
		while (listener.IsListening) {
			try {
				Reply (await listener.GetContextAsync ());
			} catch (Exception) {
			}
		}
	}

	void Reply (HttpListenerContext context) {
		Cookie cookie = context.Request.Cookies ["session"];
		string id = cookie?.Value;
		if (id == null || !sessions.TryGetValue (id, out Session session)) {
			id = Guid.NewGuid ().ToString ("N");
			sessions [id] = session = new Session ();
		}
		string path = context.Request.RawUrl.Substring (root.Length);
		string answer = Answer (path.Split ('/'), session);
		context.Response.StatusCode = answer == null ? 404 : 200;
		context.Response.AddHeader ("Set-Cookie", "session=" + id + "; Path=/");
		byte[] body = Encoding.UTF8.GetBytes (answer ?? "Not Found");
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.OutputStream.Write (body, 0, body.Length);
		context.Response.Close ();
	}

	string Answer (string[] path, Session s) {
		string route = string.Join ("/", path, 0, Math.Min (3, path.Length));
		if (route == "appApi/daily/todayset" && path.Length == 3) {
			List<object> set = new List<object> ();
			foreach (Problem p in problems)
				set.Add (new Dictionary<string, object> { { "pan", p.pan }, { "kill", p.kill }, { "rate", p.solves * 100 / p.tries } });
			return Json ("dayid", Today (), "current", Now ().ToString ("yyyyMMddHHmmss"), "problems", set);
		}
		if (route == "appApi/daily/todayprob" && path.Length == 4) {
			if (!int.TryParse (path [3], out int level) || level < 1 || level > problems.Length)
				return "ERROR";
			s.level = level;
			s.wins = 0;
			Restart (s, 0);
			problems [level - 1].tries++;
			return "OK";
		}
		if (route == "dailyApi/refresh/100" && path.Length == 3) {
			if (s.level == 0)
				return "ERROR";
			Restart (s, s.line);
			return "0";
		}
		if (path.Length == 5 && path [0] == "dailyApi" && path [1] == "move" && path [4] == "100") {
			if (path [2] != Today ().ToString ())
				return "TIMEOVER";
			if (s.level == 0 || path [3].Length != problems [s.level - 1].pan.Length)
				return "ERROR";
			return Move (s, path [3]);
		}
		return null;
	}

	/// <summary>
	/// The player's stone must stand on the line's next point: the line goes on with the server's
	/// reply, or ends in a win; any other stone loses. Both end the try and move to the next line.
	/// </summary>
	string Move (Session s, string pan) {
		Problem p = problems [s.level - 1];
		int[] line = p.lines [s.line];
		int n = (int)Math.Sqrt (pan.Length);
		string expected = PanV1.putStone (s.position, line [s.step] / n, line [s.step] % n, p.kill == 1 ? 'B' : 'W');
		if (pan != expected) {
			Restart (s, s.line + 1);
			return Json ("result", "LOSE");
		}
		if (s.step + 1 == line.Length) {
			Restart (s, s.line + 1);
			if (++s.wins != s.level * 2 + 1)
				return Json ("result", "WIN");
			p.solves++;
			return Json ("result", "WIN", "rate", p.solves * 100 / p.tries);
		}
		int reply = line [s.step + 1];
		s.position = PanV1.putStone (expected, reply / n, reply % n, p.kill == 1 ? 'W' : 'B');
		s.step += 2;
		return Json ("move", reply);
	}

	void Restart (Session s, int line) {
		Problem p = problems [s.level - 1];
		s.line = line % p.lines.Length;
		s.step = 0;
		s.position = p.pan;
	}

	static string Json (params object[] pairs) {
		Dictionary<string, object> o = new Dictionary<string, object> ();
		for (int i = 0; i < pairs.Length; i += 2)
			o [(string)pairs [i]] = pairs [i + 1];
		return JsonSerializer.Serialize (o);
	}
}

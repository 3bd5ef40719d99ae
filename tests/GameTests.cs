// One test for each thing the game offers, through the example's scene, the player loop and the
// server stand-in, driven by the commands a user types.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	/// <summary>
	/// The length unit the expected sizes are given in, about 112.41; for example, the third menu
	/// entry is expected at -2 * 112.41 - 20 = -244.83.
	/// </summary>
	const float unit = 326 / 2.9f;

	/// <summary>
	/// Days from the fixed start date to today's local date; the tests store it as the day id so
	/// that solved marks set afterwards count for today.
	/// </summary>
	static int Today { get { return (DateTime.Now.Date - new DateTime (2000, 1, 1)).Days; } }

	static int Lines (string screen, string text) {
		// Counts the lines of a dumped screen that contain the text, so one template drawn three
		// times counts three.
		return screen.Split ('\n').Count (l => l.Contains (text));
	}

	[Fact]
	public void Start_FillsMenuOneEntryAFrameSizesTitleAndRequestsBanner () {
		using GameRun run = new GameRun ();
		Transform menu = GameObject.FindWithTag ("Menu").transform;
		// Each frame adds one menu entry: two entries after this frame, three after the next.
		Player.Frame ();
		Assert.Equal (2, menu.childCount);
		Player.Frame ();
		Assert.Equal (3, menu.childCount);
		Player.Frame ();
		Assert.Equal (new[] { "Today's set", "tsumego.example", "About" }, Enumerable.Range (0, 3).Select (i => menu.GetChild (i).GetComponentInChildren<Text> ().text));
		Assert.Equal (-2 * unit - 20, menu.GetChild (2).GetComponent<RectTransform> ().anchoredPosition.y, 3);
		Assert.Equal ("Daily Baduk Go Weiqi Problem", run.Text ("Title"));
		// The title is 1.25 units narrower than the 1080 wide screen: 1080 - 140.52 = 939.48.
		Assert.Equal (1080 - unit * 1.25f, GameObject.Find ("Title").GetComponent<RectTransform> ().sizeDelta.x, 3);
		Assert.Contains ("LoadLanguage!", run.Log);
		Assert.Contains ("Banner ad requested", run.Log);
	}

	[Fact]
	public void Drawer_OpensAndAMenuEntryClosesItAndOpensItsPage () {
		using GameRun run = new GameRun ();
		run.Do ("wait 0.1", "click Drawer", "wait 0.5");
		RectTransform navi = GameObject.FindWithTag ("Navigator").GetComponent<RectTransform> ();
		// The open drawer moves the navigator right by 3.25 units, about 365.34.
		Assert.Equal (unit * 3.25f, navi.anchoredPosition.x, 3);
		Assert.NotNull (GameObject.Find ("InvisibleModal"));
		run.Do ("click About");
		Assert.Equal (0, navi.anchoredPosition.x);
		Assert.Null (GameObject.Find ("InvisibleModal"));
		Assert.Equal ("About(Clone)", GameRun.Page.name);
	}

	[Fact]
	public void TodaySet_ShowsBoardsRatesDateCountdownAndTodaysSolvedMarks () {
		using GameRun run = new GameRun ();
		// The day must be stored before the solved bit, because storing a different day clears the
		// bits; bit 3 belongs to Hard.
		run.Game.SetDayId (Today);
		run.Game.SetSolved (3);
		run.OpenTodaySet ();
		run.Do ("wait 0.1");
		string screen = Host.Show ();
		// Three boards of 81 cells each, every cell a copy of the shared Rect template.
		Assert.Equal (3 * 81, Lines (screen, "RawImage Rect(Clone)"));
		Assert.Contains ("Text EasyRate: SuccessRate 80%", screen);
		Assert.Contains ("Text MediumRate: SuccessRate 50%", screen);
		Assert.Contains ("Text HardRate: SuccessRate 25%", screen);
		// The countdown is matched by pattern only, since its seconds depend on when the test
		// runs.
		Assert.Matches ("^Today's set\n" + DateTime.Now.ToString ("yyyy\\.MM\\.dd") + "\n\nTime Left\n\\d\\d:\\d\\d:\\d\\d$", run.Text ("TodayInfo"));
		Transform hard = GameObject.Find ("Hard").transform;
		// The solved mark is added as the level button's last child.
		Assert.Equal ("Solved(Clone)", hard.GetChild (hard.childCount - 1).name);
		Assert.Equal (1, Lines (screen, "Text Solved(Clone): Solved!"));
	}

	[Fact]
	public void TodaySet_IsLoadedAgainWhenTheCountdownRunsOut () {
		using GameRun run = new GameRun ();
		// The server clock is set 1.5 seconds before midnight, so the countdown runs out almost at
		// once.
		DailyServer.Now = () => DateTime.Today.AddDays (1).AddSeconds (-1.5);
		run.OpenTodaySet ();
		GameObject first = GameRun.Page;
		// A second rate size line in the log shows that today's set was loaded again.
		run.Until (() => run.Count ("rate size") == 2);
		Assert.NotSame (first, GameRun.Page);
		// A destroyed Unity object converts to false, so this checks that the old page is gone.
		Assert.False (first);
	}

	[Fact]
	public void StoreLink_OpensTheAddressAndLeavesThePage () {
		using GameRun run = new GameRun ();
		run.OpenTodaySet ();
		GameObject page = GameRun.Page;
		run.Do ("click Drawer", "click tsumego.example", "wait 0.1");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.tsumego", run.Log);
		Assert.Same (page, GameRun.Page);
		// Following the store link keeps the current page alive.
		Assert.True (page);
	}

	[Fact]
	public void About_ShowsTheHelpTextSizedToItsContent () {
		using GameRun run = new GameRun ();
		run.Do ("wait 0.1", "click Drawer", "click About", "wait 0.1");
		Text text = GameObject.Find ("AboutText").GetComponent<Text> ();
		Assert.StartsWith ("Daily Baduk Go Weiqi Problem\n\nSolve today’s set for 24 hours.\n", text.text);
		Assert.Contains ("Contact : contact(at)mail.example", text.text);
		// The padder is the text's height plus twice 1080 / 12, that is preferredHeight + 180.
		Assert.Equal (text.preferredHeight + 1080 / 12f * 2, GameObject.Find ("Padder").GetComponent<RectTransform> ().sizeDelta.y, 3);
	}

	[Fact]
	public void OpenProblem_SlidesTheBoardInAndDrawsThePosition () {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		string screen = Host.Show ();
		Assert.Contains ("WWW Ok!: OK", run.Log);
		Assert.Equal ("Today's set : Easy", run.Text ("BoardTitle"));
		Assert.Equal (3, Lines (screen, "Circle(Clone) RGBA(0.000, 1.000, 0.000, 0.400)"));
		Assert.Contains ("Text TextShadow(Clone): SuccessRate 80%", screen);
		Assert.Contains ("Text Text(Clone): B", screen);
		// Cells are 71.25 wide after a 5.62 margin, so the centre of cell 3 in the top row is 5.62
		// + 71.25 * 3.5 = 255.0, and that row sits at -41.2.
		Assert.Contains ("CircleFill(Clone) RGBA(1.000, 1.000, 1.000, 1.000) at (255.0, -41.2)", screen);
		RectTransform board = GameObject.Find ("Baduk(Clone)").GetComponent<RectTransform> ();
		Assert.Equal (0, board.anchorMin.x);
	}

	[Fact]
	public void Solve_PlaysTriesUntilTheLevelIsSolved () {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		// Holding here shows the crosshair; releasing plays the point, row 0 column 1, which is
		// index 1 in the check below.
		Input.Press (new Vector3 (224, 1601, 0));
		Player.Frame ();
		Assert.NotNull (GameObject.Find ("Hori"));
		Input.Release ();
		Player.Frame ();
		run.Until (() => run.Count ("processresponse") == 1);
		Assert.Equal ('B', run.Board.cur_pan_ [1]);
		int reply = run.Board.last_move_;
		Assert.Equal ('W', run.Board.cur_pan_ [reply]);
		// Worked example: a reply at index 2 gives 5.62 + 71.25 * 2.5 = 183.745, printed as 183.7.
		string mark = string.Format (CultureInfo.InvariantCulture, "CircleFill(Clone) RGBA(1.000, 0.000, 0.000, 1.000) at ({0:F1}, -41.2)", 5.62f + 71.25f * (reply + 0.5f));
		Assert.Contains (mark, Host.Show ());
		// With a reply at 0 this plays column 2, and with a reply at 2 it plays column 0.
		run.Play (0, 2 - reply);
		run.Until (() => !run.Board.wait_ai_);
		Assert.Contains ("Circle(Clone) RGBA(0.000, 1.000, 0.000, 1.000) at (41.2, -825.0)", Host.Show ());
		// After this exchange the board is back at the problem's starting position.
		Assert.Equal (run.Board.pan_state_, run.Board.cur_pan_);

		run.Play (0, 0);
		// On the fresh board, a move at column 0 draws the red X.
		Assert.Contains ("RawImage X(Clone) RGBA(1.000, 0.000, 0.000, 1.000)", Host.Show ());
		run.Until (() => !run.Board.wait_ai_);

		// These are wins two and three, since Easy clears on its third win; the wait also ends
		// when the message box appears.
		for (int win = 2; win <= 3; win++) {
			run.Play (0, 1);
			run.Play (0, 2 - run.Board.last_move_);
			run.Until (() => !run.Board.wait_ai_ || GameObject.Find ("MsgBox") != null);
		}
		Assert.Contains ("Interstitial ad shown", run.Log);
		Assert.Equal ("You solved the easy problem.", run.Text ("Message"));
		Assert.Equal ("SuccessRate 81%", run.Text ("EasyRate"));
		Transform easy = GameObject.Find ("Easy").transform;
		Assert.Equal ("Solved(Clone)", easy.GetChild (easy.childCount - 1).name);
		// Bit 1 is Easy's solved bit.
		Assert.Equal (1, run.Game.GetSolved ());
	}

	[Fact]
	public void Refresh_StartsTheTryAgainOnceAMoveWasMade () {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		// This point is the refresh control; before any move, tapping it sends no try-again
		// request.
		run.Do ("tap 540 838", "wait 0.3");
		Assert.DoesNotContain ("WWW Ok!: 0", run.Log);
		run.Play (0, 1);
		Assert.NotEqual (run.Board.pan_state_, run.Board.cur_pan_);
		run.Do ("tap 540 838");
		run.Until (() => run.Log.Contains ("WWW Ok!: 0") && !run.Board.wait_ai_);
		Assert.Equal (run.Board.pan_state_, run.Board.cur_pan_);
	}

	[Fact]
	public void Back_SlidesTodaysSetInAndRemovesTheBoard () {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		run.Do ("click BackBtn", "wait 0.5");
		Assert.Null (GameObject.Find ("Baduk(Clone)"));
		Assert.Equal (1, GameObject.Find ("Background").transform.childCount);
		RectTransform page = GameRun.Page.GetComponent<RectTransform> ();
		// The page again spans the full width, anchored from 0 to 1.
		Assert.Equal ((0f, 1f), (page.anchorMin.x, page.anchorMax.x));
		Assert.True (GameObject.Find ("Drawer").GetComponent<Button> ().enabled);
		Assert.False (GameObject.Find ("BackBtn").GetComponent<Image> ().enabled);
	}

	[Fact]
	public void MessageBox_OkClosesItAndGivesTheBoardItsInputBack () {
		using GameRun run = new GameRun (serve: false);
		run.Do ("wait 0.1", "click Drawer", "click Today's set");
		run.Until (() => GameObject.Find ("MsgBox") != null);
		Assert.Equal ("Cannot connect to the server.", run.Text ("Message"));
		// Board input stays blocked while the box is open.
		Assert.True (run.Board.wait_ai_);
		run.Do ("click OK");
		Assert.Null (GameObject.Find ("MsgBox"));
		Assert.False (run.Board.wait_ai_);
	}

	[Theory]
	[InlineData ("ko-KR", "도움말")]
	[InlineData ("zh-CN", "帮助")]
	[InlineData ("zh-TW", "帮助")]
	[InlineData ("fr-FR", "About")]
	public void Languages_TextsFollowTheSystemLanguage (string culture, string about) {
		CultureInfo before = CultureInfo.CurrentUICulture;
		// The culture is restored in finally so that other tests keep theirs; fr-FR falls back to
		// English, and zh-TW gets the same text as zh-CN.
		CultureInfo.CurrentUICulture = new CultureInfo (culture);
		try {
			using GameRun run = new GameRun ();
			run.Do ("wait 0.1");
			Assert.NotNull (Host.FindButton (about));
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
	}

	[Fact]
	public void SavedState_CookieAndTodaysSolvedLevelsSurviveARestartUntilANewDay () {
		using GameRun run = new GameRun ();
		run.OpenTodaySet ();
		string session = run.Game.GetCookie () ["session"];
		run.Game.SetSolved (1);
		run.Restart ();
		Player.Frame ();
		// The session cookie survives the restart.
		Assert.Equal (session, run.Game.GetCookie () ["session"]);
		run.OpenTodaySet ();
		run.Do ("wait 0.1");
		Assert.Equal (session, run.Game.GetCookie () ["session"]);
		Assert.Contains ("Text Solved(Clone): Solved!", Host.Show ());

		// Moving the server clock a day on makes the next restart a new day, which clears the
		// solved bits.
		DailyServer.Now = () => DateTime.Now.AddDays (1);
		run.Restart ();
		run.OpenTodaySet ();
		Assert.Equal (0, run.Game.GetSolved ());
		Assert.DoesNotContain ("Solved(Clone)", Host.Show ());
	}

	[Fact]
	public void ServerTrouble_TimeoverWhileSolvingGoesBackToTodaysSet () {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		// Advancing the server's day in the middle of a problem makes the reply to the next move
		// TIMEOVER.
		DailyServer.Now = () => DateTime.Now.AddDays (1);
		run.Play (0, 1);
		Assert.Contains ("WWW Ok!: TIMEOVER", run.Log);
		run.Until (() => run.Count ("rate size") == 2);
		Assert.Null (GameObject.Find ("Baduk(Clone)"));
		Assert.Equal ("TodaySet(Clone)", GameRun.Page.name);
	}
}

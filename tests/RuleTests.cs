// The rules, branches and error paths the game rests on: the Go rules, the countdown, the parsing of
// today's set, the saved solved levels and day, and the board's handling of the server's replies.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests {
	// 4 x 4: White's corner stone has one liberty at (1,0); (0,2) is walled in; rows 2 and 3 and
	// (1,3) are the open area joined to the bottom-right corner.
	const string Board = "WB.B" + ".BB." + "B..." + "....";

	/// <summary>
	/// Rows and columns index the 4 x 4 board row by row, and a refused move returns the board
	/// unchanged. Black at (1,0) captures White's corner stone. Black at (0,2) joins its neighbours
	/// and is kept. White at (1,0) would leave its pair with no liberty and is refused. (0,1) is
	/// occupied, (4,0) and (0,-1) are off the board, and the open-area point is refused as well.
	/// </summary>
	[Theory]
	[InlineData (1, 0, 'B', ".B.B" + "BBB." + "B..." + "....")]
	[InlineData (0, 2, 'B', "WBBB" + ".BB." + "B..." + "....")]
	[InlineData (1, 0, 'W', Board)]
	[InlineData (0, 1, 'B', Board)]
	[InlineData (4, 0, 'B', Board)]
	[InlineData (0, -1, 'B', Board)]
	[InlineData (2, 2, 'B', Board)]
	public void PutStone_CapturesAndRefusesSuicideOccupiedOffBoardAndTheOpenArea (int y, int x, char c, string next) {
		Assert.Equal (next, PanV1.putStone (Board, y, x, c));
	}

	[Fact]
	public void TimeLeft_ReversesTheTimeOfDayCountsDownAndRunsOut () {
		TimeLeft t = new TimeLeft { h = 9, m = 30, s = 15 };
		// Reversing turns a time of day into what is left of the day: 24:00:00 - 09:30:15 =
		// 14:29:45.
		t.reverse ();
		Assert.Equal ("14:29:45", t.getTimeStr ());
		t = new TimeLeft { h = 0, m = 1, s = 5.5f, last_time = 10 };
		// Two seconds after last_time 10 take 00:01:05.5 down to 00:01:03.5; the text drops the
		// half second, but s keeps it.
		Assert.True (t.timeElapsed (12));
		Assert.Equal ("00:01:03", t.getTimeStr ());
		Assert.Equal (0.5f, t.s - 3, 3);
		// At 75.5 another 63.5 seconds pass, exactly what is left, so the countdown reports
		// running out with false.
		Assert.False (t.timeElapsed (75.5f));
	}

	[Fact]
	public void TodaySet_ParsesDayRatesKillDateTimeAndTheSolvedBitsPerLevel () {
		string pan = new string ('.', 81);
		// dayid 41.7 and the rates 33.6 and 7.2 are rounded to 42, 34 and 7, not truncated. kill 0
		// and 1 become false and true. current gives the date and, reversed, a countdown from
		// 14:29:45, which is matched only to its first seven characters in case a second passes.
		string reply = "{\"dayid\": 41.7, \"current\": \"20260101093015\", \"problems\": ["
			+ "{\"pan\": \"" + pan + "\", \"kill\": 0, \"rate\": 33.6}, "
			+ "{\"pan\": \"" + pan + "\", \"kill\": 1, \"rate\": 50}, "
			+ "{\"pan\": \"" + pan + "\", \"kill\": 1, \"rate\": 7.2}]}";
		using GameRun run = new GameRun (serve: false);
		using var server = GameRun.Canned (run.address, reply);
		// Storing day 42 first keeps the Easy and Hard bits, because the reply names the same day.
		run.Game.SetDayId (42);
		run.Game.SetSolved (1);
		run.Game.SetSolved (3);
		run.OpenTodaySet ();
		Assert.Equal (42, run.Game.dayid_);
		Assert.Equal (new object[] { 34, 50, 7 }, run.Game.rate_.ToArray ());
		Assert.Equal (new object[] { false, true, true }, run.Game.kill_.ToArray ());
		Assert.StartsWith ("Today's set\n2026.01.01\n\nTime Left\n14:29:4", run.Text ("TodayInfo"));
		foreach (string level in new[] { "Easy", "Medium", "Hard" }) {
			Transform t = GameObject.Find (level).transform;
			Assert.Equal (level != "Medium", t.GetChild (t.childCount - 1).name == "Solved(Clone)");
		}
	}

	[Fact]
	public void GameController_KeepsSolvedBitsForTheDayAndClearsThemOnANewOne () {
		using GameRun run = new GameRun (serve: false);
		GameController game = run.Game;
		// SetSolved(k) sets bit k - 1, so solving 1 and 3 gives 1 + 4 = 5. A change of day clears
		// the bits, so the mark set before day 7 is lost, while storing 7 again keeps 5.
		game.SetSolved (2);
		game.SetDayId (7);
		Assert.Equal (0, game.GetSolved ());
		game.SetSolved (1);
		game.SetSolved (3);
		game.SetDayId (7);
		Assert.Equal (5, game.GetSolved ());
		game.SetDayId (8);
		Assert.Equal (0, game.GetSolved ());
	}

	[Theory]
	[InlineData ("ERROR")]
	[InlineData (null)]
	public void Board_GoesBackToTodaysSetOnErrorOrAFailedRequest (string reply) {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		GameController.api_adr = GameRun.NewAddress ();
		// A null reply leaves nothing listening at the new address, so the request itself fails.
		using var server = reply == null ? null : GameRun.Canned (GameController.api_adr, reply);
		run.Do ("tap 224 1601");
		run.Until (() => GameObject.Find ("Baduk(Clone)") == null);
		Assert.Equal ("TodaySet(Clone)", GameRun.Page.name);
	}

	[Fact]
	public void Board_TakesAMoveAfterTheProblemRequestFailedAndThenGoesBack () {
		using GameRun run = new GameRun ();
		run.OpenTodaySet ();
		// Changing the address after today's set has loaded makes the problem request fail, yet
		// the tap is still taken as a move.
		GameController.api_adr = GameRun.NewAddress ();
		run.Do ("click Easy", "wait 1", "tap 224 1601");
		Assert.Contains ("put! 0, 1", run.Log);
		run.Until (() => GameObject.Find ("Baduk(Clone)") == null);
	}

	[Fact]
	public void Board_ClearsOnlyOnExactlyLevelTimesTwoPlusOneWins () {
		using GameRun run = new GameRun ();
		run.OpenEasy ();
		GameController.api_adr = GameRun.NewAddress ();
		using var server = GameRun.Canned (GameController.api_adr, "{\"result\": \"WIN\", \"rate\": 90}");
		run.Play (0, 1);
		run.Until (() => !run.Board.wait_ai_);
		// One win is counted, but Easy needs 1 * 2 + 1 = 3, so no message box or ad follows.
		Assert.Equal (1, run.Board.kth_yes_);
		Assert.Null (GameObject.Find ("MsgBox"));
		Assert.DoesNotContain ("Interstitial ad shown", run.Log);
	}
}

// Tests of the rules, branches and error paths that the scenes rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Facts here drive single components or short scenes to pin down edge values, fallbacks and
/// branches.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void BezierRunsFromTheFirstPointToTheLastWhateverTheControlOffsets()
	{
		Bezier bezier = new Bezier(new Vector3(1, 2, 0), new Vector3(5, 5, 0), new Vector3(-7, 3, 0), new Vector3(10, -4, 0));
		Assert.Equal(new Vector3(1, 2, 0), bezier.GetPointAtTime(0));
		Assert.Equal(new Vector3(10, -4, 0), bezier.GetPointAtTime(1));
		// Changing p3 after construction moves the end point, so the curve is evaluated from the
		// current fields.
		bezier.p3 = new Vector3(20, 0, 0);
		Assert.Equal(new Vector3(20, 0, 0), bezier.GetPointAtTime(1));
	}

	/// <summary>
	/// Copies the first ranking row count times and feeds comma-separated score and name pairs
	/// (1000 player0, 999 player1 and so on). It then reads back each row's rank, name and score
	/// text.
	/// </summary>
	private List<string> RankWith(int count)
	{
		this.Start("Title");
		this.Run("frames 1");
		WorldRanking ranking = Get<WorldRanking>("WorldRankingScene");
		WorldRankData row = ranking.rank_data_list[0];
		ranking.rank_data_list = Enumerable.Range(0, count).Select(i => (WorldRankData)Object.Instantiate(row, row.transform.position, Quaternion.identity)).ToArray();
		ranking.SendMessage("StartWorldRanking", string.Join(",", Enumerable.Range(0, count).Select(i => (1000 - i) + " player" + i)));
		return ranking.rank_data_list.Select(data => data.num_text.text + " " + data.name_text.text + " " + data.score_text.text).ToList();
	}

	[Fact]
	public void WorldRankingWritesOrdinalsInEnglishAndRanksInJapanese()
	{
		List<string> rows = this.RankWith(24);
		Assert.Equal("1st player0 1000pt", rows[0]);
		// Indexes 10 to 12 check that 11th to 13th break the st, nd, rd endings, and indexes 20 to
		// 23 that those endings return afterwards.
		Assert.Equal(new[] { "2nd", "3rd", "4th", "11th", "12th", "13th", "21st", "22nd", "23rd", "24th" },
		             new[] { 1, 2, 3, 10, 11, 12, 20, 21, 22, 23 }.Select(i => rows[i].Split(' ')[0]));

		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		// In Japanese, row 12 shows its rank with 位 and its score with 点. Entry 11 scored 1000 -
		// 11 = 989.
		Assert.Equal("12位 player11 989点", this.RankWith(12)[11]);
	}

	[Fact]
	public void ARowAHairPastTheFadeLineStaysShown()
	{
		this.Start("Title");
		this.Run("frames 1");
		// With the fade line at 0 and a row 1e-9 above it, a row that close is still shown when
		// the ranking opens.
		Find("TopFade").transform.localPosition = Vector3.zero;
		Find("WorldRankData1").transform.localPosition = new Vector3(0, 1e-9f, 0);
		this.Run("click ClickGoWorldRankingScene", "frames 2");
		Assert.True(Find("RowTexts1").activeSelf);
	}

	[Fact]
	public void DirectTapSendsOnlyTheSetAndAcceptedValuesWithSeparatorsBetween()
	{
		new DirectTapPluginAndroid.Starter("A").Start();
		new DirectTapPluginAndroid.Starter("B").SetFullScreenOrientation(7).SetIconPosition("top").Start();
		new DirectTapPluginAndroid.Icon().SetIconOrientation(DirectTapPluginAndroid.IconOrientationVertical).SetIconPosition(DirectTapPluginAndroid.IconPositionTopRight)
			.SetIconNumber(4).SetIconSize(60).Show();
		string output = this.Output.ToString();
		// A starter with no options passes nothing between the commas. One whose options were all
		// refused (orientation 7 and position top) passes an empty object.
		Assert.Contains("DirectTap.start(A, , False)", output);
		Assert.Contains("DirectTap.start(B, {}, False)", output);
		// Accepted icon values are written in the order set, strings quoted and numbers bare,
		// joined by a comma and a space.
		Assert.Contains("DirectTap.showIcon({'iconOrientation':'vertical', 'iconPosition':'top-right', 'iconNumber':4, 'iconSize':60})", output);
	}

	[Fact]
	public void DirectTapCallbacksReadTheCauseAndQuitOnFinishUnlessTheHandlerSaysNo()
	{
		DirectTapPluginAndroid plugin = new GameObject("Plugin").AddComponent<DirectTapPluginAndroid>();
		List<int> causes = new List<int>();
		Action<int> listener = cause => causes.Add(cause);
		DirectTapPluginAndroid.onShowNotPossible += listener;
		DirectTapPluginAndroid.onDismiss += listener;
		try
		{
			// Text that is not a number falls back to ShowErrorNoApplication for show-not-possible
			// and to DismissCloseButton for dismiss.
			plugin.DirectTapListenerOnShowNotPossible("not a number");
			plugin.DirectTapListenerOnDismiss("not a number");
			Assert.Equal(new[] { DirectTapPluginAndroid.ShowErrorNoApplication, DirectTapPluginAndroid.DismissCloseButton }, causes);

			// A handler that answers false keeps the app running after a finish callback. Cause 2
			// is read as ShowNoticeAppliAllInstalled.
			DirectTapPluginAndroid.isQuitOnShowNotPossible = cause => false;
			plugin.DirectTapListenerOnShowNotPossibleOnFinish("2");
			Assert.Equal(DirectTapPluginAndroid.ShowNoticeAppliAllInstalled, causes.Last());
			Assert.False(Engine.QuitRequested);
			// With no handler, finishing quits, which shows through the stub's QuitRequested.
			DirectTapPluginAndroid.isQuitOnShowNotPossible = null;
			plugin.DirectTapListenerOnShowNotPossibleOnFinish("3");
			Assert.True(Engine.QuitRequested);
		}
		finally
		{
			// The handlers are static, so they are removed whether or not the test passes, keeping
			// them out of later tests.
			DirectTapPluginAndroid.onShowNotPossible -= listener;
			DirectTapPluginAndroid.onDismiss -= listener;
		}
	}

	[Fact]
	public void LineGaugeClampsAtFullAndReturnsWhatAnEmptyGaugeLacks()
	{
		LineGauge line_gauge = new GameObject("Gauge").AddComponent<LineGauge>();
		// A fresh gauge is full, so adding 0.5 leaves it at 1 and returns 0. Taking 1.2 empties
		// both Point and PointSub and returns the uncovered 0.2 as -0.2.
		Assert.Equal(0, line_gauge.PlusPoint(0.5f));
		Assert.Equal(1, line_gauge.Point);
		Assert.Equal(-0.2f, line_gauge.PlusPoint(-1.2f), 4);
		Assert.Equal(0, line_gauge.Point);
		Assert.Equal(0, line_gauge.PointSub);
	}

	[Fact]
	public void ChalkLinesNeedGaugeNoPauseAndALongEnoughStroke()
	{
		this.StartRun();
		ChalkLineManager chalk_line_manager = Get<ChalkLineManager>("ChalkLineManager");
		// A 40-pixel drag (4 units) is too short for a line and costs no gauge.
		this.Run("press 700 300", "frames 1", "move 740 300", "frames 1", "release", "frames 1");
		Assert.Null(NewestLine());
		Assert.Equal(1, chalk_line_manager.line_gauge.Point);

		// With the gauge emptied, a 20-unit drag draws nothing.
		chalk_line_manager.line_gauge.PlusPoint(-1);
		this.Run("press 700 300", "frames 1", "move 900 300", "frames 1", "release", "frames 1");
		Assert.Null(NewestLine());

		chalk_line_manager.line_gauge.PlusPoint(1);
		// With pause set, a direct MouseButtonDown call does not start a touch.
		chalk_line_manager.touch_and_mouse.pause.PauseFlg = true;
		chalk_line_manager.MouseButtonDown();
		Assert.False(chalk_line_manager.touch_flg);
	}

	[Fact]
	public void ScoreStaysBetweenZeroAndTheMaximum()
	{
		Score score = new GameObject("Score").AddComponent<Score>();
		// Negative amounts stop at 0, and totals past 99999999 stop there: 99999990 + 100 gives
		// 99999999.
		score.AddScore(-5);
		Assert.Equal(0, score.score);
		score.AddScore(99999990);
		score.AddScore(100);
		Assert.Equal(99999999, score.score);
	}

	[Fact]
	public void EachModeLoadsItsOwnSectionListFromItsFolder()
	{
		// MapPartsList is private, so it is read by reflection after one frame of each scene.
		FieldInfo field = typeof(MapManager).GetField("MapPartsList", BindingFlags.Instance | BindingFlags.NonPublic);
		int[] modes = { (int)GAME_MODE.Normal, (int)GAME_MODE.Hell, (int)GAME_MODE.Heaven, 7 };
		// The fourth case is mode 7 with the white flag set, and its sections come from
		// MapPartsWhite instead of MapParts.
		int[] counts = { 96, 33, 37, 96 };
		for (int i = 0; i < modes.Length; i++)
		{
			Define.GAME_MODE = modes[i];
			Define.DEFINE_WHITE_MODE_FLG = i == 3;
			this.Start("GameScene");
			this.Run("frames 1");
			MapParts[] sections = (MapParts[])field.GetValue(Get<MapManager>("MapManager"));
			Assert.Equal(counts[i], sections.Length);
			Assert.All(sections, section => Assert.StartsWith(i == 3 ? "MapPartsWhite/MapParts" : "MapParts/MapParts", section.name));
		}
	}

	[Fact]
	public void EachModeAndDancingPushesTowardItsOwnSpeed()
	{
		int[] modes = { (int)GAME_MODE.Normal, (int)GAME_MODE.Heaven, (int)GAME_MODE.Hell, (int)GAME_MODE.Normal };
		// Each speed is the low end of an 8 km/h band reached after 2 s. The fourth case, normal
		// mode while dancing, is the fastest.
		int[] speeds = { 92, 72, 152, 192 };
		for (int i = 0; i < modes.Length; i++)
		{
			Define.GAME_MODE = modes[i];
			this.StartRun();
			Player.DancingFlg = i == 3;
			this.Run("frames 100");
			Assert.InRange(int.Parse(Text("SpeedText").Replace("km/h", string.Empty)), speeds[i], speeds[i] + 8);
		}
	}

	[Fact]
	public void SpikesKillUnlessThePlayerIsInvulnerable()
	{
		this.StartRun();
		// Right after SpeedUp a spike does not kill, but 100 frames (2 s) later the same spike
		// does.
		this.Run("touch SpeedUp", "touch Needle", "frames 1");
		Assert.True(Find("Player").activeSelf);
		this.Run("frames 100", "touch Needle", "frames 1");
		Assert.False(Find("Player").activeSelf);
	}

	[Fact]
	public void TheBestDistanceIsKeptOutsideExOnly()
	{
		// A short run leaves a stored best of 1000 in place. In Hell mode even a stored 0 is not
		// overwritten.
		PlayerPrefs.SetFloat(Define.DEFINE_LONGEST_RECORD, 1000);
		this.StartRun();
		this.Run("touch Needle", "frames 1");
		Assert.Equal(1000, PlayerPrefs.GetFloat(Define.DEFINE_LONGEST_RECORD));
		PlayerPrefs.SetFloat(Define.DEFINE_LONGEST_RECORD, 0);
		Define.GAME_MODE = (int)GAME_MODE.Hell;
		this.StartRun();
		this.Run("touch Needle", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetFloat(Define.DEFINE_LONGEST_RECORD));
	}

	[Fact]
	public void AFiredCannonWaitsItsReuseTimeThenHoldsAReturningPlayer()
	{
		this.StartRun();
		// A press on the player's own position still fires it, and five frames later the hold is
		// over.
		this.Run("touch Cannon", "frames 1", "press " + Pixels(Player.transform.position), "frames 1", "release", "frames 5");
		Assert.False(Player.CannonFlg);

		// Fired 16 units back, the push brings the player into the cannon again after the reuse time.
		this.StartRun();
		// Five frames inside the cannon pass before the player's position is taken as the
		// cannon's.
		this.Run("touch Cannon", "frames 5");
		Vector3 cannon = Player.transform.position;
		this.Run("press " + Pixels(cannon - new Vector3(16, 0, 0)), "frames 1", "release", "frames 60");
		Assert.True(Player.CannonFlg);
		// After 300 more frames the player is alive and still within a unit of the cannon.
		this.Run("frames 300");
		Assert.True(Find("Player").activeSelf);
		Assert.True((Player.transform.position - cannon).magnitude < 1);
	}

	[Fact]
	public void ResultKeepsTheFiveBestInOrderAndUnlocksTheWhiteboardAt10000()
	{
		for (int i = 0; i < 5; i++)
		{
			// Seeds ranks 1 to 5 with 500 down to 100 and with dates day0 to day4.
			PlayerPrefs.SetInt(Result.RankingScoreKey[i], 500 - 100 * i);
			PlayerPrefs.SetString(Result.RankingDateKey[i], "day" + i);
		}
		this.StartRun();
		Result result = Get<Result>("Result");
		Get<Score>("Score").score = 9999;
		// 9999 goes in first and, being under 10000, leaves the whiteboard flag at 0.
		result.StartResult();
		Assert.Equal(0, PlayerPrefs.GetInt(Define.DEFINE_WHITE_MODE_POP));
		Get<Score>("Score").score = 350;
		result.StartResult();
		// 350 lands between 400 and 300, the old 200 and 100 drop off, and each new row carries
		// today's date.
		Assert.Equal(new[] { 9999, 500, 400, 350, 300 }, Result.RankingScoreKey.Select(key => PlayerPrefs.GetInt(key)));
		string today = DateTime.Now.ToString("yyyy/MM/dd");
		Assert.Equal(new[] { today, "day0", "day1", today, "day2" }, Result.RankingDateKey.Select(key => PlayerPrefs.GetString(key)));
		Get<Score>("Score").score = 10000;
		// 10000 sets the flag to 1.
		result.StartResult();
		Assert.Equal(1, PlayerPrefs.GetInt(Define.DEFINE_WHITE_MODE_POP));
	}

	private List<string> LoadingReadout()
	{
		this.Start("Title");
		this.Run("frames 20", "click ClickFirstCancel", "click ClickGoGameScene");
		List<string> readout = new List<string>();
		int loaded = this.Count("[scene GameScene]");
		// Watches for at most 40 frames, stopping once GameScene's load line appears, and keeps
		// each distinct non-empty loading text once.
		for (int i = 0; i < 40 && this.Count("[scene GameScene]") == loaded; i++)
		{
			this.Run("frames 1");
			if (Find("LoadingText") != null && Text("LoadingText") != string.Empty && !readout.Contains(Text("LoadingText")))
			{
				readout.Add(Text("LoadingText"));
			}
		}
		return readout;
	}

	[Fact]
	public void FadeCountsTheLoadingUpToAHundredPercent()
	{
		// The readout climbs from 21% in steps of 10 to 91% and then shows 100%. In Japanese the
		// last text reads ロード中...100%.
		Assert.Equal(new[] { 21, 31, 41, 51, 61, 71, 81, 91, 100 }.Select(per => "Loading..." + per + "%"), this.LoadingReadout());
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		Assert.Equal("ロード中...100%", this.LoadingReadout().Last());
	}

	[Fact]
	public void TheFirstPlayAndExDialogsHoldTheStart()
	{
		this.Start("Title");
		// The first Ex tap shows the first-play dialog, not the Ex one. OK closes it, and the
		// panels settle one screen width right, at 113.6.
		this.Run("frames 20", "click ClickGoGameSceneEx", "frames 1");
		Assert.True(Find("FirstDialog").activeSelf);
		Assert.False(Find("ExDialog").activeSelf);
		this.Run("click ClickFirstOk", "frames 40");
		Assert.False(Find("FirstDialog").activeSelf);
		Assert.Equal(113.6f, Find("Panels").transform.position.x, 2);

		this.Run("click ClickGoGameSceneEx", "frames 1");
		Assert.True(Find("ExDialog").activeSelf);
		// Cancelling the Ex dialog loads nothing, while the next Ex tap loads GameScene within 40
		// frames.
		this.Run("click ClickExCancel", "frames 40");
		Assert.False(Find("ExDialog").activeSelf);
		Assert.Equal(0, this.Count("[scene GameScene]"));
		this.Run("click ClickGoGameSceneEx", "frames 40");
		Assert.Equal(1, this.Count("[scene GameScene]"));

		// Escape while the Ex run loads asks for no exchanger.
		PlayerPrefs.SetInt("ExPlay", 0);
		this.Start("Title");
		// The load still completes, and the mode is left as Ex.
		this.Run("frames 20", "click ClickGoGameSceneEx", "frames 1", "click ClickExOk", "frames 1", "key Escape", "frames 40");
		Assert.Equal(0, this.Count("activity.CallExchanger()"));
		Assert.Equal(2, this.Count("[scene GameScene]"));
		Assert.Equal(Define.DEFINE_EX_MODE, Define.GAME_MODE);
	}

	[Fact]
	public void AFlickMustGoMoreThanThreeUnitsMostlyUpOrDown()
	{
		this.StartRun();
		// All drags start from 568 200. Going 29 pixels up (2.9 units) is too short, 40 right and
		// 20 up is more sideways than vertical, and 32 up (3.2 units) is a flick.
		string[] moves = { "568 229", "608 220", "568 232" };
		bool[] flicked = { false, false, true };
		for (int i = 0; i < moves.Length; i++)
		{
			this.Run("press 568 200", "frames 1", "move " + moves[i], "frames 1", "release", "frames 2");
			Assert.Equal(flicked[i], Player.DancingFlg);
		}
	}

	[Fact]
	public void HelpScrollSpringsBackPastEitherEnd()
	{
		this.Start("Title");
		// A 70-pixel drag down leaves the content at -10, past one end, and on release it springs
		// back to 0 within 100 frames.
		this.Run("frames 1", "click ClickGoHelpScene", "frames 40", "press 568 320", "frames 1", "move 568 250", "frames 2");
		Transform content = Find("HelpContent").transform;
		Assert.Equal(-10, content.position.y, 3);
		this.Run("release", "frames 100");
		Assert.Equal(0, content.position.y, 3);
		// A long drag the other way comes to rest at the other end, at y 100.
		this.Run("press 568 320", "frames 1", "move 568 1100", "frames 2", "release", "frames 200");
		Assert.Equal(100, content.position.y, 3);
		float y = content.position.y;
		// A press off the hit plane does not scroll.
		this.Run("press 568 630", "frames 1", "move 568 500", "frames 2", "release", "frames 100");
		Assert.Equal(y, content.position.y);
	}
}

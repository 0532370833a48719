// Tests of what the Title scene does, each played through the example host.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the Title scene through the Play host. Start loads a scene, and Run feeds it frames,
/// clicks, presses and keys. The asserts read scene objects, PlayerPrefs, Define statics and the
/// plug-in calls echoed to Output. Most panel checks read the x of the Panels object, which slides
/// in steps of 113.6. Several tests set PlayerPrefs or statics before Start so the scene reads them
/// on load, and some load GameScene after the title to check that choices made there carry into the
/// run.
/// </summary>
public class TitleTests : Play
{
	/// <summary>
	/// World x of the Panels object, read as the slide position: 0 is the title panel and each
	/// neighbour sits 113.6 further along.
	/// </summary>
	private static float PanelsX { get { return Find("Panels").transform.position.x; } }

	[Fact]
	public void TitleStartHidesTheDialogsRestoresThePreviewAndStartsTheServices()
	{
		// Set before Start so the preview loads the keseran sprite at its 0.4 scale.
		Define.DEFINE_KESERAN_MODE_FLG = true;
		this.Start("Title");
		this.Run("frames 2");
		Assert.False(Find("FirstDialog").activeSelf);
		Assert.False(Find("ExDialog").activeSelf);
		Assert.False(Find("WhiteModeBt").activeSelf);
		Assert.Equal("keseran_dash", Get<tk2dSprite>("PlayerSelect").SpriteName);
		Assert.Equal(0.4f, Find("PlayerSelect").transform.localScale.x, 3);
		Assert.Equal(0, PanelsX, 3);
		string output = this.Output.ToString();
		Assert.Contains("i-mobile.show(YOUR_INTERSTITIAL_SPOT_ID)", output);
		Assert.Contains("Tapjoy.RequestTapjoyConnect(YOUR_TAPJOY_APP_ID)", output);
		Assert.Contains("DirectTap.start(YOUR_DIRECTTAP_APP_ID", output);
		Assert.Contains("DirectTap.showIcon({'iconOrientation':'horizontal', 'iconPosition':'bottom-right', 'iconNumber':2, 'iconSize':50})", output);
		Assert.Contains("activity.InitAccess()", output);
		Assert.Contains("Lobi.NakamapSetAccountBaseName(ユーザー)", output);

		// Back from a run's result, with the whiteboard unlocked.
		PlayerPrefs.SetInt(Define.DEFINE_START_TITLE, 1);
		// Both values are read when the scene loads, so they must be written before Start.
		PlayerPrefs.SetInt(Define.DEFINE_WHITE_MODE_POP, 1);
		this.Start("Title");
		this.Run("frames 1");
		// Coming back from a result, the panels open one step left, at the place the ranking
		// button slides to.
		Assert.Equal(-113.6f, PanelsX, 3);
		Assert.True(Find("WhiteModeBt").activeSelf);
	}

	[Fact]
	public void PanelButtonsAndTheBackKeySlideThePanelsStepByStep()
	{
		this.Start("Title");
		this.Run("frames 1", "click ClickGoRankingScene", "frames 1");
		// After one frame the panels have moved -14.2, an eighth of the 113.6 step; 20 frames
		// later they have arrived.
		Assert.Equal(-14.2f, PanelsX, 3);
		this.Run("frames 20");
		Assert.Equal(-113.6f, PanelsX, 3);
		string[] clicks = { "ClickGoWorldRankingScene", "ClickGoHelpScene", "ClickSeriesApp", "ClickGoTitleScene" };
		// The target places pair with the clicks by index: world ranking two steps left, help one
		// step right, the series apps two steps right, the title back at 0.
		float[] places = { -227.2f, 113.6f, 227.2f, 0 };
		for (int i = 0; i < clicks.Length; i++)
		{
			this.Run("click " + clicks[i], "frames 40");
			Assert.Equal(places[i], PanelsX, 2);
		}
		this.Run("click ClickGoHelpScene", "frames 40", "key Escape", "frames 40");
		Assert.Equal(0, PanelsX, 2);
		// The default of 1 means this passes only if the key was written as 0 when Escape returned
		// to the title.
		Assert.Equal(0, PlayerPrefs.GetInt(Define.DEFINE_START_TITLE, 1));
	}

	[Fact]
	public void EachStartButtonSetsItsModeFadesOutAndLoadsTheRun()
	{
		this.Start("Title");
		// The first dialog is cancelled before the Easy button is clicked, and the Loading text
		// shows during the fade.
		this.Run("frames 20", "click ClickFirstCancel", "click ClickGoGameSceneEasy", "frames 15");
		Assert.StartsWith("Loading...", Text("LoadingText"));
		this.Run("frames 20");
		Assert.Equal(1, this.Count("[scene GameScene]"));
		Assert.Equal((int)GAME_MODE.Heaven, Define.GAME_MODE);

		string[] clicks = { "ClickGoGameScene", "ClickGoGameSceneEx", "ClickGoGameSceneWhite" };
		int[] modes = { (int)GAME_MODE.Normal, (int)GAME_MODE.Hell, (int)GAME_MODE.Hell };
		// The Ex and White buttons are tried with this value set.
		PlayerPrefs.SetInt(Define.DEFINE_EX_PLAY, 1);
		for (int i = 0; i < clicks.Length; i++)
		{
			this.Start("Title");
			this.Run("frames 20", "click " + clicks[i], "frames 35");
			// Each pass loads GameScene once more, so the count is 2, 3 and then 4.
			Assert.Equal(i + 2, this.Count("[scene GameScene]"));
			// Both the Ex and White buttons give Hell.
			Assert.Equal(modes[i], Define.GAME_MODE);
		}
	}

	[Fact]
	public void ClickPlayerCyclesTheCharacterAndTheRunUsesItsSprites()
	{
		this.Start("Title");
		this.Run("frames 1", "click ClickPlayer");
		Assert.Equal("droid_dash1", Get<tk2dSprite>("PlayerSelect").SpriteName);
		this.Start("GameScene");
		this.Run("frames 2");
		Assert.StartsWith("droid_dash", Get<tk2dAnimatedSprite>("Player").SpriteName);

		this.Start("Title");
		this.Run("frames 1", "click ClickPlayer");
		Assert.Equal("keseran_dash", Get<tk2dSprite>("PlayerSelect").SpriteName);
		this.Start("GameScene");
		this.Run("frames 2");
		Assert.Equal("keseran_dash", Get<tk2dAnimatedSprite>("Player").SpriteName);
		// Each ClickPlayer moves to the next character: droid, then keseran, then player. Keseran
		// runs use the 0.06 scale.
		Assert.Equal(0.06f, Player.transform.localScale.x, 3);

		this.Start("Title");
		this.Run("frames 1", "click ClickPlayer");
		Assert.Equal("player_dash1", Get<tk2dSprite>("PlayerSelect").SpriteName);
	}

	[Fact]
	public void WhiteboardModeTogglesAndTheRunUsesTheWhiteMapMaterialsAndColours()
	{
		PlayerPrefs.SetInt(Define.DEFINE_WHITE_MODE_POP, 1);
		this.Start("Title");
		this.Run("frames 1");
		Assert.Equal("Off", Text("WhiteModeOnOff"));
		this.Run("click ClickWhiteMode");
		Assert.Equal("On", Text("WhiteModeOnOff"));

		this.Start("GameScene");
		this.Run("frames 2");
		Assert.Equal("Materials/whiteboard", Get<MeshRenderer>("BackGround0").material.name);
		Assert.Contains(Engine.SceneObjects, game_object => game_object.name.StartsWith("MapPartsWhite/MapParts"));
		Assert.Equal("Marker", Text("ChalkGaugeText"));
		// In whiteboard mode the label colour has no red.
		Assert.Equal(0, Get<TextMesh>("ModeColorLabel").renderer.material.color.r);
	}

	[Fact]
	public void WorldRankingPanelAsksForTheRankingAndFillsItsRows()
	{
		string file = Path.GetTempFileName();
		// The lines are written out of order. Rows sort by score, highest first: bob 1200, dave
		// 900, alice 300, carol 50.
		File.WriteAllLines(file, new[] { "300 alice", "1200 bob", "50 carol", "900 dave" });
		Environment.SetEnvironmentVariable("WORLD_RANKING_FILE", file);
		this.Start("Title");
		this.Run("frames 1", "click ClickGoWorldRankingScene", "frames 40");
		Assert.Contains("activity.CallStartRanking(220)", this.Output.ToString());
		Assert.Equal("1st", Text("RankNum1"));
		Assert.Equal("bob", Text("RankName1"));
		Assert.Equal("1200pt", Text("RankScore1"));
		Assert.Equal("4th", Text("RankNum4"));
		Assert.Equal("carol", Text("RankName4"));
		// The last row stands 2 past the bottom fade line: faded out.
		Assert.True(Find("RowTexts7").activeSelf);
		Assert.False(Find("RowTexts8").activeSelf);
		this.Run("click ClickGoTitleScene", "frames 1");
		// Going back to the title hides the ranking data rows.
		Assert.False(Find("WorldRankData1").activeSelf);
		File.Delete(file);
	}

	[Fact]
	public void RankingPanelShowsTheSavedBestScoresDatesAndSpeed()
	{
		PlayerPrefs.SetInt(Define.DEFINE_RANKING_SCORE_1, 900);
		PlayerPrefs.SetString(Define.DEFINE_RANKING_DATE_1, "2026/01/02");
		PlayerPrefs.SetInt(Define.DEFINE_RANKING_SCORE_2, 400);
		PlayerPrefs.SetString(Define.DEFINE_RANKING_DATE_2, "2026/01/03");
		PlayerPrefs.SetInt(Define.DEFINE_MAX_SPEED, 180);
		this.Start("Title");
		this.Run("frames 1", "click ClickGoRankingScene", "frames 20");
		Assert.Equal(-113.6f, PanelsX, 2);
		Assert.Equal("1st 900pt 2026/01/02", Text("LocalRank1"));
		Assert.Equal("2nd 400pt 2026/01/03", Text("LocalRank2"));
		// An empty slot shows 0pt and an empty date, which leaves the trailing space.
		Assert.Equal("5th 0pt ", Text("LocalRank5"));
		Assert.Equal("180km/h", Text("LocalMaxSpeed"));

		// With a Japanese LANG the next load writes ranks and points in Japanese.
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		this.Start("Title");
		this.Run("frames 1");
		Assert.Equal("1位 900点 2026/01/02", Text("LocalRank1"));
	}

	[Fact]
	public void LinksOpenTheirPagesAndTheAdPopUpOpensAndCloses()
	{
		this.Start("Title");
		this.Run("frames 30");
		Assert.True(Find("TitleAdFrame").activeSelf);
		// After 30 frames the ad pop-up has grown to full scale.
		Assert.Equal(1, Find("TitleAdFrame").transform.localScale.x, 3);
		this.Run("click ClickShare", "click ClickGameFeat", "click ClickLobiChat", "click ClickLobiRanking",
		         "click ClickIconCannon", "click ClickIconJump", "click ClickIconChameleon", "click Close", "frames 20");
		Assert.False(Find("TitleAdFrame").activeSelf);
		string output = this.Output.ToString();
		Assert.Contains("activity.CallSocialIntent()", output);
		Assert.Contains("GameFeatAppController.show(activity)", output);
		Assert.Contains("Lobi.NakamapChatView()", output);
		Assert.Contains("Lobi.NakamapOpenRankingEntries(", output);
		// Each of the three icon clicks opens one market page, and the Click button adds a fourth.
		Assert.Equal(3, this.Count("Application.OpenURL market://details?id="));
		this.Run("click Click");
		Assert.Equal(4, this.Count("Application.OpenURL market://details?id="));
		// The title shows the centre banner, the interstitial ad too.
		string center_id = Regex.Match(output, @"show\(YOUR_SPOT_CENTER_ID, CENTER, TOP\) = (\d+)").Groups[1].Value;
		Assert.Contains("i-mobile.setVisibility(" + center_id + ", True)", output);
		// The AdManager kept across loads registers once; the next scene's copy makes no new views.
		this.Start("Title");
		this.Run("frames 1");
		// The count covers both loads, so any registration by the second load would push it past
		// 2.
		Assert.Equal(2, this.Count("i-mobile.registerInline("));
		Assert.Equal(1, this.Count("i-mobile.show(YOUR_SPOT_CENTER_ID"));
	}

	[Fact]
	public void DraggingOnTheHelpPanelScrollsIt()
	{
		this.Start("Title");
		this.Run("frames 1", "click ClickGoHelpScene", "frames 40", "press 568 320", "frames 1", "move 568 390", "frames 2", "release", "frames 5");
		// A 70-pixel upward drag leaves HelpContent at y 10 once the frames have run.
		Assert.Equal(10, Find("HelpContent").transform.position.y, 3);
	}
}

// Tests of what the GameScene does, each played through the example host.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact starts a fresh GameScene through Play and drives it with host command lines. At 0.02 s
/// a frame, 50 frames make one second.
/// </summary>
public class GameTests : Play
{
	[Fact]
	public void CountdownHoldsThePlayerThenLaunchesItAndFadesAway()
	{
		this.Start("GameScene");
		// One frame in, the countdown reads 3. After 51 frames it reads 2.
		this.Run("frames 1");
		Assert.Equal("3", Text("StartNum"));
		this.Run("frames 50");
		Assert.Equal("2", Text("StartNum"));
		// At frame 104 the count reads 1. A 200-pixel drag made during the countdown draws no
		// line, and the player stays held at x 120 in the start state.
		this.Run("frames 50", "press 700 300", "frames 1", "move 900 300", "frames 1", "release", "frames 1");
		Assert.Equal("1", Text("StartNum"));
		Assert.Equal(Player.STATE_START, Player.PlayerState);
		Assert.Equal(120, Player.transform.position.x, 3);
		Assert.Null(NewestLine());

		// By frame 154 the player has been launched: it is in the normal state and moving upward.
		this.Run("frames 50");
		Assert.Equal(Player.STATE_NORMAL, Player.PlayerState);
		Assert.True(Player.GetPlayerVelocity().y > 0);
		// 25 frames later both countdown objects are gone. The countdown sound and the music show
		// in the captured output, and the play count is stored as the string 1.
		this.Run("frames 25");
		Assert.Null(Find("StartSignal"));
		Assert.Null(Find("StartNum"));
		Assert.Contains("AudioSource.PlayOneShot Sound/se_start_count", this.Output.ToString());
		Assert.Contains("AudioSource.Play Sound/bgm", this.Output.ToString());
		Assert.Equal("1", PlayerPrefs.GetString(Define.DEFINE_PLAY_COUNT));
	}

	[Fact]
	public void RunningPushesThePlayerTheCameraFollowsAndTheHudCounts()
	{
		this.StartRun();
		Assert.Equal(130, Find("Main Camera").transform.position.x, 3);
		this.Run("frames 100");
		float x = Player.transform.position.x;
		// The camera follows in FixedUpdate, a physics step behind.
		Assert.InRange(x - 12 - Find("Main Camera").transform.position.x, 0, 1.5f);
		// The distance readout counts 10 units as one metre from the start at x 120, and it may
		// trail by one metre. For example, x 620 reads 50m or 49m.
		Assert.InRange(int.Parse(Text("DistanceText").Replace("m", string.Empty)), (int)((x - 120) / 10) - 1, (int)((x - 120) / 10));
		int speed = int.Parse(Text("SpeedText").Replace("km/h", string.Empty));
		// After 2 s of running in normal mode, the speed sits between 92 and 100 km/h.
		Assert.InRange(speed, 92, 100);
		Assert.True(Get<ParticleSystem>("Smoke").isPlaying);
		// 113.6 units is the 1136-pixel screen width at 10 pixels a unit. So BackGround0 stands
		// three screen widths past the camera's 130, at 470.8.
		Assert.Equal(130 + 113.6f * 3, Find("BackGround0").transform.position.x, 2);

		// A press at screen centre dragged 60 pixels up (6 units) is an upward flick and starts
		// dancing. The reverse drag stops it and logs FLICK_DOWN.
		this.Run("press 568 200", "frames 1", "move 568 260", "frames 1", "release", "frames 2");
		Assert.True(Player.DancingFlg);
		this.Run("press 568 260", "frames 1", "move 568 200", "frames 1", "release", "frames 2");
		Assert.False(Player.DancingFlg);
		Assert.Contains("FLICK_DOWN", this.Output.ToString());
	}

	[Fact]
	public void TheMapAddsSectionsAheadAndRemovesThoseLeftBehind()
	{
		this.StartRun();
		this.Run("frames 300");
		float x = Player.transform.position.x;
		// After 6 s the sections are the children of EndlessMap. Taking each as reaching 96 units
		// past its x, none may end more than a unit behind the player. At least one must lie
		// ahead, and every x must be a whole number of 113.6-unit widths.
		Transform[] sections = Enumerable.Range(0, Find("EndlessMap").transform.GetChildCount()).Select(i => Find("EndlessMap").transform.GetChild(i)).ToArray();
		Assert.NotEmpty(sections);
		Assert.All(sections, section => Assert.StartsWith("MapParts/MapParts", section.name));
		Assert.All(sections, section => Assert.True(section.position.x + 96 >= x - 1));
		Assert.Contains(sections, section => section.position.x > x);
		Assert.All(sections, section => Assert.Equal(0, section.position.x / 113.6f % 1, 3));
	}

	[Fact]
	public void DrawingMakesALineThatCostsGaugeFadesAndIsErased()
	{
		this.StartRun();
		LineGauge line_gauge = Get<LineGauge>("LineGauge");
		// A 200-pixel drag is a 20-unit stroke. While the press is still held, GaugeSub already
		// shows its cost of 0.02 of a full gauge. Release then commits the line and brings the
		// gauge itself to 0.98.
		this.Run("press 700 300", "frames 1", "move 900 300", "frames 2");
		Assert.Equal(0.98f, Find("GaugeSub").transform.localScale.x, 3);
		this.Run("release", "frames 1");
		ChalkLine line = NewestLine();
		Assert.Equal(20, line.transform.localScale.x, 2);
		Assert.Equal(0.98f, line_gauge.Point, 3);
		Assert.Contains("AudioSource.PlayOneShot Sound/se_line", this.Output.ToString());

		float alpha = line.sprite.color.a;
		this.Run("frames 10");
		// Left alone, the line loses 1/70 of alpha in 10 frames. Once the player touches it, the
		// next 10 frames take 10/70, ten times as fast.
		Assert.Equal(alpha - 1.0f / 70, line.sprite.color.a, 3);
		this.Run("touch Line", "frames 10");
		Assert.Equal(alpha - 11.0f / 70, line.sprite.color.a, 3);
		this.Run("click ClickEraserBt", "frames 30");
		Assert.True(line == null);
		// A stroke longer than the gauge left is cut to it.
		line_gauge.Point = line_gauge.PointSub = 0.01f;
		// With 0.01 of gauge left, the same 20-unit drag gives a 10-unit line, the 0.001-a-unit
		// rate seen above.
		this.Run("press 700 300", "frames 1", "move 900 300", "frames 2", "release", "frames 1");
		Assert.Equal(10, NewestLine().transform.localScale.x, 2);
	}

	[Fact]
	public void PickupsScoreDrawStarsInBoostAndRefill()
	{
		this.StartRun();
		// A Star and a BigStar add 110 at once, while the Score text counts up to 110pt over 40
		// frames.
		this.Run("touch Star", "touch BigStar", "frames 1");
		Assert.Equal(110, Get<Score>("Score").score);
		this.Run("frames 40");
		Assert.Equal("110pt", Text("Score"));
		Assert.NotNull(Find("GetStarEffect(Clone)"));
		Assert.Same(Find("EffectParent").transform, Find("GetStarEffect(Clone)").transform.parent);
		this.Run("frames 15");
		// By frame 55 the particle flown from the pickup has reached StarPosition.
		Assert.True((Find("MoveStarParticle(Clone)").transform.position - Find("StarPosition").transform.position).magnitude < 0.01f);

		float speed = Player.GetPlayerVelocity().x;
		this.Run("touch SpeedUp");
		// SpeedUp adds 70 to forward speed at once and lights the invincible effect.
		Assert.Equal(speed + 70, Player.GetPlayerVelocity().x, 3);
		Assert.True(Get<ParticleSystem>("InvincibleEffect").isPlaying);

		Get<LineGauge>("LineGauge").Point = 0.5f;
		this.Run("touch Chalk");
		// Chalk refills 0.3 of the gauge, from 0.5 to 0.8.
		Assert.Equal(0.8f, Get<LineGauge>("LineGauge").Point, 3);

		this.Run("touch Magnet", "frames 1");
		Assert.True(Find("PlayerMagnetArea").activeSelf);
		Assert.DoesNotContain(Engine.SceneObjects, item => item.name == "SpeedUp(Clone)" || item.name == "Chalk(Clone)" || item.name == "Magnet(Clone)");
		// With the magnet on, a Star brought in by the enter command is collected within 60 frames
		// and adds 10. So the BigStar above was worth 100.
		this.Run("enter Star 20 5", "frames 60");
		Assert.Equal(120, Get<Score>("Score").score);
		// 450 frames later the magnet area has switched off.
		this.Run("frames 450");
		Assert.False(Find("PlayerMagnetArea").activeSelf);
	}

	[Fact]
	public void ACannonHoldsThePlayerUntilATapFiresIt()
	{
		this.StartRun();
		this.Run("touch Cannon", "frames 1");
		Assert.True(Player.CannonFlg);
		Assert.False(Player.rigidbody.useGravity);
		Assert.False(Get<MeshRenderer>("Player").enabled);
		Assert.True(Find("CannonInfo").activeSelf);

		// Pixels turns a point 20 units above the player into a screen press. Tapping there fires
		// the player upward faster than 45 and ends the hold.
		this.Run("press " + Pixels(Player.transform.position + new Vector3(0, 20, 0)), "frames 1", "release", "frames 1");
		Assert.False(Player.CannonFlg);
		Assert.True(Player.rigidbody.useGravity);
		Assert.True(Player.GetPlayerVelocity().y > 45);
		Assert.False(Find("CannonInfo").activeSelf);
		Assert.Contains("AudioSource.PlayOneShot Sound/se_cannon_shot", this.Output.ToString());
		// A spike touched one frame after firing does not kill.
		this.Run("touch Needle", "frames 1");
		Assert.True(Find("Player").activeSelf);
	}

	[Fact]
	public void DeathShowsTheResultSavesItAndItsButtonsFadeOn()
	{
		this.StartRun();
		// A BigStar and then a spike leave 100 points, remove the player and spawn the death
		// animation. The saved best distance equals that animation's x exactly.
		this.Run("touch BigStar", "frames 1", "touch Needle", "frames 1");
		Assert.False(Find("Player").activeSelf);
		Assert.NotNull(Find("DeadAnime(Clone)"));
		Assert.Equal(Find("DeadAnime(Clone)").transform.position.x, PlayerPrefs.GetFloat(Define.DEFINE_LONGEST_RECORD), 0);
		float message_x = Find("GameOverMessage").transform.position.x;
		// After 140 frames the game-over message has slid left, and Escape no longer opens Pause.
		// The result shows the score, the whole-metre distance and the top speed, and ranks 100
		// first.
		this.Run("frames 140", "key Escape", "frames 1");
		Assert.True(Find("GameOverMessage").transform.position.x < message_x);
		Assert.False(Find("Pause").activeSelf);
		Assert.True(Find("Result").activeSelf);
		Assert.Equal("100pt", Text("ResultScore"));
		Assert.Equal((int)Player.Distance + "m", Text("ResultDistance"));
		Assert.Equal(Player.max_speed + "km/h", Text("ResultSpeed"));
		Assert.Equal(100, PlayerPrefs.GetInt(Define.DEFINE_RANKING_SCORE_1));

		this.Run("click ClickRetryBt", "frames 40");
		Assert.Equal(2, this.Count("[scene GameScene]"));
		// With no input for 700 frames (14 s), the reloaded run ends by itself.
		this.Run("frames 700");
		Assert.False(Find("Player").activeSelf);
		this.Run("frames 140", "click ClickTitleBt", "frames 40");
		// Back on Title, the panel strip sits one screen width left, at -113.6. The first local
		// rank line carries today's date as yyyy/MM/dd.
		Assert.Equal(-113.6f, Find("Panels").transform.position.x, 2);
		Assert.Equal("1st 100pt " + DateTime.Now.ToString("yyyy/MM/dd"), Text("LocalRank1"));
	}

	[Fact]
	public void EscapePausesAndResumesAndThePauseButtonsWork()
	{
		this.StartRun();
		// Escape pauses by the second frame. Over 20 paused frames the player does not move at
		// all, and a second Escape lets it move again.
		this.Run("key Escape", "frames 2");
		Assert.True(Find("Pause").activeSelf);
		Assert.Equal("PAUSE", Text("PauseText"));
		Vector3 position = Player.transform.position;
		this.Run("frames 20");
		Assert.Equal(position, Player.transform.position);
		this.Run("key Escape", "frames 2");
		Assert.False(Find("Pause").activeSelf);
		Assert.NotEqual(position, Player.transform.position);

		// The restart button closes the pause and sets timeScale back to 1.
		this.Run("key Escape", "frames 1", "click ClickRestartBt", "frames 1");
		Assert.False(Find("Pause").activeSelf);
		Assert.Equal(1, Time.timeScale);
		this.Run("key Escape", "frames 1", "click ClickRetryBt", "frames 1");
		// Retry first moves the fade over the camera, and the scene has reloaded by the 40th
		// frame.
		Assert.Equal(Find("Main Camera").transform.position.x, Find("Fade").transform.position.x, 3);
		this.Run("frames 39");
		Assert.Equal(2, this.Count("[scene GameScene]"));
		this.Run("frames 160", "key Escape", "frames 1", "click ClickTitleBt", "frames 40");
		Assert.Equal(1, this.Count("[scene Title]"));
	}

	[Fact]
	public void HudAndLabelsFollowTheLanguageAndTheSavedBest()
	{
		// LANG starting with ja makes the stub report Japanese. The stored best of 500 puts
		// LongestFlag at x 500 directly.
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		PlayerPrefs.SetFloat(Define.DEFINE_LONGEST_RECORD, 500);
		this.StartRun();
		// FPS:50.00 is 1 / 0.02 s.
		Assert.Equal("FPS:50.00", Get<tk2dTextMesh>("FrameRate").CommittedText);
		Assert.Equal("logo_ja", Get<tk2dSprite>("LogoTex").SpriteName);
		Assert.StartsWith("タッチしてね", Text("TouchNextLabel"));
		Assert.Equal("チョーク", Text("ChalkGaugeText"));
		Assert.Equal(0.8f, Get<TextMesh>("ColorLabel").renderer.material.color.g, 3);
		Assert.Equal(1, Get<TextMesh>("ModeColorLabel").renderer.material.color.r);
		Assert.Equal(500, Find("LongestFlag").transform.position.x);

		// ClickJump sets vertical speed to 60 at once. ClickRestert reloads the scene within a
		// frame.
		this.Run("click ClickJump");
		Assert.Equal(60, Player.GetPlayerVelocity().y, 3);
		this.Run("click ClickRestert", "frames 1");
		Assert.Equal(2, this.Count("[scene GameScene]"));
	}

	[Fact]
	public void SoundEffectsPlayUnlessSoundIsOff()
	{
		this.StartRun();
		this.Run("touch Star");
		Assert.Contains("AudioSource.PlayOneShot Sound/se_star", this.Output.ToString());
		PlayerPrefs.SetInt(Define.DEFINE_SOUND_SETTINGS, Define.SOUND_OFF);
		// The count is taken before the second start, so that run's countdown sound and music must
		// not print either, besides the star and cannon sounds.
		int played = this.Count("AudioSource");
		this.StartRun();
		this.Run("touch Star", "touch Cannon");
		Assert.Equal(played, this.Count("AudioSource"));
	}
}

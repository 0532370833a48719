// The example's scenes: each builder makes the objects a scene file would hold and wires their public fields.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>
	/// Order matters: Sound turns this into SoundManager.se_list, which PlayOneShot indexes by the
	/// SE_ constants, so index 0 must be se_push for SE_PUSH and index 10 se_gameover for
	/// SE_GAMEOVER; inserting a name shifts every later sound.
	/// </summary>
	private static readonly string[] SoundNames = { "se_push", "se_start_count", "se_line", "se_star", "se_star_big", "se_chalk", "se_magnet", "se_speedup", "se_cannon_ride", "se_cannon_shot", "se_gameover" };

	/// <summary>
	/// Host.Start calls this before loading the first scene; scene loads must use these names, as
	/// Result does with StartFade("GameScene") and StartFade("Title").
	/// </summary>
	public static void Register()
	{
		Add("Title", Title);
		Add("GameScene", GameScene);
		Add("Sample", Sample);
	}

	/// <summary>
	/// Wraps each builder so that a load first prints "[scene name]", marking where that scene's
	/// output begins.
	/// </summary>
	private static void Add(string scene_name, Action builder)
	{
		Engine.Register(scene_name, () =>
		{
			Console.WriteLine("[scene " + scene_name + "]");
			builder();
		});
	}

	/// <summary>
	/// The parent is set before localPosition, so (x, y, z) is relative to the parent: RankingScene
	/// at 113.6 under Panels at the origin ends at x 113.6, and a child of the camera keeps its
	/// offset as the camera moves.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject game_object = new GameObject(name);
		if (parent != null)
		{
			game_object.transform.parent = parent.transform;
		}
		game_object.transform.localPosition = new Vector3(x, y, z);
		return game_object;
	}

	/// <summary>
	/// Each label is its own object holding a TextMesh; the text is empty when the caller gives
	/// none.
	/// </summary>
	private static TextMesh Text(string name, GameObject parent, float x, float y, string text = "")
	{
		TextMesh text_mesh = Make(name, parent, x, y).AddComponent<TextMesh>();
		text_mesh.text = text;
		return text_mesh;
	}

	/// <summary>
	/// Resources.Load returns null for a missing path and the cast lets that null through, so a
	/// missing asset shows up later as a null field, not here.
	/// </summary>
	private static T Load<T>(string path) where T : Object
	{
		return (T)Resources.Load(path, typeof(T));
	}

	/// <summary>
	/// Creates an empty TextMesh, and a Language component on the same object holding both strings.
	/// </summary>
	private static void Label(GameObject parent, string name, float x, float y, string japanese, string english)
	{
		Language language = Text(name, parent, x, y).gameObject.AddComponent<Language>();
		language.Japanese = japanese;
		language.English = english;
	}

	/// <summary>
	/// The AudioSource goes on before SoundManager, since SoundManager.Awake looks it up with
	/// GetComponent.
	/// </summary>
	private static SoundManager Sound()
	{
		GameObject sound = Make("SoundManager", null, 0, 0);
		sound.AddComponent<AudioSource>();
		SoundManager sound_manager = sound.AddComponent<SoundManager>();
		sound_manager.se_list = Array.ConvertAll(SoundNames, sound_name => Load<AudioClip>("Sound/" + sound_name));
		return sound_manager;
	}

	/// <summary>
	/// Builds the fade overlay at z -5, with its loading text and effect as children; GameScene
	/// later moves it under the camera.
	/// </summary>
	private static Fade Fade()
	{
		GameObject fade_object = Make("Fade", null, 0, 0, -5);
		fade_object.AddComponent<tk2dSprite>();
		Fade fade = fade_object.AddComponent<Fade>();
		fade.per_text = Text("LoadingText", fade_object, 40, -25);
		fade.load_effect = Make("LoadEffect", fade_object, 50, -25);
		return fade;
	}

	// Shared by both scenes: ads, and the labels that follow the language and the mode.
	private static void Common(GameObject parent)
	{
		// AdManager is made at the root, not under parent, so each call adds one wherever the
		// labels go.
		Make("AdManager", null, 0, 0).AddComponent<AdManager>();
		LanguageTex language_tex = Make("LogoTex", parent, 0, 24).AddComponent<LanguageTex>();
		language_tex.gameObject.AddComponent<tk2dSprite>();
		language_tex.Japanese = "logo_ja";
		language_tex.English = "logo_en";
		TouchNext touch_next = Make("TouchNextLabel", parent, 0, -28).AddComponent<TouchNext>();
		touch_next.text_mesh = touch_next.gameObject.AddComponent<TextMesh>();
		touch_next.Japanese = "タッチしてね";
		touch_next.English = "Touch";
		TextColor text_color = Text("ColorLabel", parent, -40, 28, "NEW").gameObject.AddComponent<TextColor>();
		text_color.color = new Color(1.0f, 0.8f, 0.2f);
		Text("ModeColorLabel", parent, 40, 28, "Chalk").gameObject.AddComponent<WhiteModeTextColor>();
	}

	private static void Title()
	{
		// The camera sits at z -10, in front of everything built at z 0; the help scroll is given
		// this camera.
		GameObject camera_object = Make("Main Camera", null, 0, 0, -10);
		Camera camera = camera_object.AddComponent<Camera>();
		SoundManager sound_manager = Sound();
		Fade fade = Fade();

		// Five panels side by side, 113.6 apart: series -227.2, help -113.6, title 0, ranking
		// 113.6, world ranking 227.2.
		GameObject panels = Make("Panels", null, 0, 0);
		GameObject title_scene = Make("TitleScene", panels, 0, 0);
		GameObject ranking_scene = Make("RankingScene", panels, 113.6f, 0);
		GameObject world_scene = Make("WorldRankingScene", panels, 227.2f, 0);
		GameObject help_scene = Make("HelpScene", panels, -113.6f, 0);
		Make("SeriesAppScene", panels, -227.2f, 0);
		// The shared labels go under the title panel, so they move with it.
		Common(title_scene);

		TitleBase title_base = Make("TitleBase", null, 0, 0).AddComponent<TitleBase>();
		title_base.fade = fade;
		title_base.GameScene = panels;
		title_base.TitleScene = title_scene;
		title_base.RankingScene = ranking_scene;
		title_base.sound_manager = sound_manager;
		// Both dialogs sit at local z -1, in front of the title panel.
		title_base.FirstDialog = Make("FirstDialog", title_scene, 0, 0, -1);
		Label(title_base.FirstDialog, "FirstDialogText", 0, 5, "はじめてですか？", "First time?");
		title_base.ExDialog = Make("ExDialog", title_scene, 0, 0, -1);
		Label(title_base.ExDialog, "ExDialogText", 0, 5, "とても難しいモードです", "A very hard mode");
		title_base.PlayerSelect = Make("PlayerSelect", title_scene, -30, -10).AddComponent<tk2dSprite>();

		WhiteModeBt white_mode_bt = Make("WhiteModeBt", title_scene, 30, -20).AddComponent<WhiteModeBt>();
		white_mode_bt.text_sound = Text("WhiteModeText", white_mode_bt.gameObject, 0, 0);
		white_mode_bt.text_on_off = Text("WhiteModeOnOff", white_mode_bt.gameObject, 20, 0);
		white_mode_bt.sound_manager = sound_manager;
		title_base.WhiteModeBt = white_mode_bt.gameObject;

		// Five rows, matching the five keys in Result.RankingScoreKey and the five RankUnit
		// entries that LocalRanking.Start reads for each row; rows stand at y 18, 12, 6, 0 and -6,
		// the top speed at -16.
		LocalRanking local_ranking = ranking_scene.AddComponent<LocalRanking>();
		local_ranking.rank_text = new TextMesh[5];
		for (int i = 0; i < local_ranking.rank_text.Length; i++)
		{
			local_ranking.rank_text[i] = Text("LocalRank" + (i + 1), ranking_scene, 0, 18 - 6 * i);
		}
		local_ranking.max_speed_text = Text("LocalMaxSpeed", ranking_scene, 0, -16);

		// ワールドランキング：上下のフェード線の間に行を並べる
		WorldRanking world_ranking = world_scene.AddComponent<WorldRanking>();
		world_ranking.title_base = title_base;
		title_base.world_ranking = world_ranking;
		GameObject top_fade = Make("TopFade", world_scene, 0, 22);
		GameObject bottom_fade = Make("BottomFade", world_scene, 0, -22);
		// Eight rows at y = 18 - 6i run from 18 down to -24, so the last row lies just below
		// BottomFade at -22.
		world_ranking.rank_data_list = new WorldRankData[8];
		for (int i = 0; i < world_ranking.rank_data_list.Length; i++)
		{
			WorldRankData row = Make("WorldRankData" + (i + 1), world_scene, 0, 18 - 6 * i).AddComponent<WorldRankData>();
			row.text_object = Make("RowTexts" + (i + 1), row.gameObject, 0, 0);
			row.num_text = Text("RankNum" + (i + 1), row.text_object, -40, 0);
			row.name_text = Text("RankName" + (i + 1), row.text_object, 0, 0);
			row.score_text = Text("RankScore" + (i + 1), row.text_object, 40, 0);
			row.TopFade = top_fade;
			row.BottomFade = bottom_fade;
			world_ranking.rank_data_list[i] = row;
		}

		// The scroll content is given a range from startPositionY 0 to endPositionY 100; the hit
		// plane carries a BoxCollider scaled to 100 by 60.
		VerticalScroll scroll = Make("HelpScroll", help_scene, 0, 0).AddComponent<VerticalScroll>();
		scroll.scroll = Make("HelpContent", help_scene, 0, 0);
		Label(scroll.scroll, "HelpText", 0, 20, "指で線を引こう", "Draw lines with your finger");
		scroll.hitPlane = Make("HelpHitPlane", help_scene, 0, 0);
		scroll.hitPlane.AddComponent<BoxCollider>();
		scroll.hitPlane.transform.localScale = new Vector3(100, 60, 1);
		scroll.cameraObject = camera;
		scroll.startPositionY = 0;
		scroll.endPositionY = 100;

		// The ad sits at z -2, in front of the panels; its back frame is one unit behind it.
		TitleAd title_ad = Make("TitleAd", null, 0, 0, -2).AddComponent<TitleAd>();
		title_ad.frame = Make("TitleAdFrame", title_ad.gameObject, 0, 0);
		title_ad.frameBack = Make("TitleAdBack", title_ad.gameObject, 0, 0, 1);

		// The Android stub's DirectTap wrapper looks its handler up by name with GameObject.Find.
		Make("DirectTapPluginAndroid", null, 0, 0).AddComponent<DirectTapPluginAndroid>();
	}

	/// <summary>
	/// Builds one item template: the tag serves as both its name and its tag; it gets a BoxCollider
	/// because Host.Report passes each side's Collider; and it is stored in Host.Items, from which
	/// the touch and enter commands instantiate copies.
	/// </summary>
	private static GameObject Item<T>(string tag) where T : Component
	{
		GameObject item = Engine.Asset(Make(tag, null, 0, 0));
		item.tag = tag;
		item.AddComponent<BoxCollider>();
		item.AddComponent<T>();
		// The indexer replaces an existing entry, so building GameScene again swaps in the new
		// template instead of throwing.
		Host.Items[tag] = item;
		return item;
	}

	/// <summary>
	/// Same pattern for effect templates; the ParticleSystem is added first so the component can be
	/// wired to it, as is done for MoveStarParticle below.
	/// </summary>
	private static GameObject Particle<T>(string name) where T : Component
	{
		GameObject effect = Engine.Asset(Make(name, null, 0, 0));
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<T>();
		return effect;
	}

	private static void GameScene()
	{
		SoundManager sound_manager = Sound();
		Fade fade = Fade();

		// カメラにHUDをぶら下げる
		GameObject camera_object = Make("Main Camera", null, 130, 30, -10);
		Camera camera = camera_object.AddComponent<Camera>();
		// The background music source lives on the camera and is handed to TouchAndMouse as
		// sound_audio.
		AudioSource bgm = camera_object.AddComponent<AudioSource>();
		bgm.clip = Load<AudioClip>("Sound/bgm");
		Flick flick = camera_object.AddComponent<Flick>();
		flick.camera = camera;
		TouchAndMouse touch_and_mouse = camera_object.AddComponent<TouchAndMouse>();
		touch_and_mouse.SCROLL_FLG = true;
		touch_and_mouse.camera = camera;
		touch_and_mouse.flick = flick;
		touch_and_mouse.fade = fade;
		touch_and_mouse.sound_audio = bgm;
		// Reparented under the camera at local z 5; with the camera at z -10, the overlay lands at
		// world z -5, as built, and now follows the camera.
		fade.transform.parent = camera_object.transform;
		fade.transform.localPosition = new Vector3(0, 0, 5);

		GameObject star_position = Make("StarPosition", camera_object, -40, 28, 10);
		Make("EffectParent", null, 0, 0);
		Score score = Text("Score", camera_object, -45, 28, "0pt").gameObject.AddComponent<Score>();

		// プレイヤー
		GameObject player_object = Make("Player", null, 120, 55);
		// Host finds the player by this tag for its touch and enter commands and for each contact
		// check.
		player_object.tag = Define.DEFINE_TAG_PLAYER;
		player_object.transform.localScale = new Vector3(6, 6, 1);
		player_object.AddComponent<Rigidbody>();
		player_object.AddComponent<MeshRenderer>();
		player_object.AddComponent<SphereCollider>();
		tk2dAnimatedSprite anime = player_object.AddComponent<tk2dAnimatedSprite>();
		// Four frames at 3 fps; each slot is filled with a new frame so that no array entry is
		// null.
		anime.CurrentClip = new tk2dSpriteAnimationClip { fps = 3, frames = new tk2dSpriteAnimationFrame[4] };
		for (int i = 0; i < anime.CurrentClip.frames.Length; i++)
		{
			anime.CurrentClip.frames[i] = new tk2dSpriteAnimationFrame();
		}
		Player player = player_object.AddComponent<Player>();
		player.PlayerObject = Make("PlayerStartPoint", null, 120, 55);
		player.score = score;
		player.sound_manager = sound_manager;
		player.speed_display = Text("SpeedText", camera_object, 45, 28, "0km/h");
		player.distance_text = Text("DistanceText", camera_object, 45, 24, "0m");
		player.InvincibleEffect = Make("InvincibleEffect", player_object, 0, 0).AddComponent<ParticleSystem>();
		player.smoke = Make("Smoke", player_object, -3, 0).AddComponent<Smoke>();
		player.smoke.gameObject.AddComponent<ParticleSystem>();
		player.cannon_info = Text("CannonInfo", camera_object, 0, 10, "TAP!").gameObject.AddComponent<CannonInfo>();
		// Placed at the player's start; Host.Enter looks this tag up, and the area and the player
		// hold references to each other.
		PlayerTracking magnet_area = Make("PlayerMagnetArea", null, 120, 55).AddComponent<PlayerTracking>();
		magnet_area.tag = Define.DEFINE_TAG_PLAYER_MAGNET_AREA;
		magnet_area.gameObject.AddComponent<SphereCollider>();
		magnet_area.player = player;
		player.player_magnet_area = magnet_area;
		GameObject dead_anime = Engine.Asset(Make("DeadAnime", null, 0, 0));
		dead_anime.AddComponent<tk2dSprite>();
		dead_anime.AddComponent<Rigidbody>();
		player.dead_anime = dead_anime.AddComponent<DeadAnime>();
		touch_and_mouse.player = player;

		StartSignal start_signal = Text("StartSignal", camera_object, 0, 0, "○").gameObject.AddComponent<StartSignal>();
		start_signal.num_text = Text("StartNum", camera_object, 0, 0);
		start_signal.player = player;
		start_signal.sound_manager = sound_manager;

		// Result sits under the camera, one unit back, and hides itself in Start until
		// StartResult; the player and TouchAndMouse both get a reference.
		Result result = Make("Result", camera_object, 0, 0, 1).AddComponent<Result>();
		result.score = score;
		result.player = player;
		result.score_text = Text("ResultScore", result.gameObject, 0, 10);
		result.distance_text = Text("ResultDistance", result.gameObject, 0, 0);
		result.speed_text = Text("ResultSpeed", result.gameObject, 0, -10);
		result.fade = fade;
		result.sound_manager = sound_manager;
		player.result = result;
		touch_and_mouse.result = result;

		GameOverMessage gameover_message = Text("GameOverMessage", camera_object, 60, 0, "GAME OVER").gameObject.AddComponent<GameOverMessage>();
		// The TextMesh made by Text is reused rather than a second one being added.
		gameover_message.text_mesh = gameover_message.GetComponent<TextMesh>();
		gameover_message.result = result;
		gameover_message.sound_manager = sound_manager;
		player.gameover_message = gameover_message;

		Pause pause = Make("Pause", camera_object, 0, 0, 1).AddComponent<Pause>();
		pause.fade = fade;
		pause.sound_manager = sound_manager;
		Label(pause.gameObject, "PauseText", 0, 10, "ポーズ", "PAUSE");
		touch_and_mouse.pause = pause;

		// 線
		LineGauge line_gauge = Make("LineGauge", camera_object, -45, -28).AddComponent<LineGauge>();
		line_gauge.gauge = Make("Gauge", line_gauge.gameObject, 0, 0).AddComponent<tk2dSprite>();
		line_gauge.gauge_sub = Make("GaugeSub", line_gauge.gameObject, 0, 0, 1).AddComponent<tk2dSprite>();
		ChalkGaugeText gauge_text = Text("ChalkGaugeText", line_gauge.gameObject, 0, 3).gameObject.AddComponent<ChalkGaugeText>();
		gauge_text.Japanese = "チョーク";
		gauge_text.English = "Chalk";
		gauge_text.JapaneseWhite = "ペン";
		gauge_text.EnglishWhite = "Marker";
		ChalkLineManager chalk_line_manager = Make("ChalkLineManager", null, 0, 0).AddComponent<ChalkLineManager>();
		chalk_line_manager.line_gauge = line_gauge;
		chalk_line_manager.camera = camera;
		chalk_line_manager.touch_and_mouse = touch_and_mouse;
		chalk_line_manager.sound_manager = sound_manager;
		// The chalk line template is tagged DEFINE_TAG_LINE and has a BoxCollider, so Host.Report
		// can pass its collider on contact.
		GameObject chalk_model = Engine.Asset(Make("ChalkLine", null, 0, 0));
		chalk_model.tag = Define.DEFINE_TAG_LINE;
		chalk_model.AddComponent<BoxCollider>();
		ChalkLine chalk_line = chalk_model.AddComponent<ChalkLine>();
		chalk_line.sprite = chalk_model.AddComponent<tk2dSprite>();
		chalk_line_manager.chalk_model = chalk_line;
		player.chalk_line_manager = chalk_line_manager;
		touch_and_mouse.chalk_line_manager = chalk_line_manager;

		// マップと背景
		MapManager map_manager = Make("MapManager", null, 0, 0).AddComponent<MapManager>();
		map_manager.camera_object = camera_object;
		map_manager.player = player;
		map_manager.EndlessMap = Make("EndlessMap", null, 0, 0);
		// Three backgrounds start at the camera's x 130 and repeat every 113.6 (130, 243.6, 357.2)
		// at z 50, far behind the play area.
		for (int i = 0; i < 3; i++)
		{
			BackGround back_ground = Make("BackGround" + i, null, 130 + 113.6f * i, 30, 50).AddComponent<BackGround>();
			back_ground.gameObject.AddComponent<MeshRenderer>();
			back_ground.camera_object = camera_object;
			back_ground.player = player;
			back_ground.normal_material = Load<Material>("Materials/blackboard");
			back_ground.ex_material = Load<Material>("Materials/blackboard_ex");
			back_ground.white_material = Load<Material>("Materials/whiteboard");
		}
		Make("LongestFlag", null, 0, 5).AddComponent<LongestFlag>();
		GameObject frame_rate = Make("FrameRate", camera_object, -50, -30);
		frame_rate.AddComponent<tk2dTextMesh>();
		frame_rate.AddComponent<TextMeshObject>();
		frame_rate.AddComponent<FrameRate>();
		// This time under the camera, so the logo and labels follow the view.
		Common(camera_object);

		// アイテム
		GameObject move_star_particle = Particle<MoveStarParticle>("MoveStarParticle");
		move_star_particle.GetComponent<MoveStarParticle>().particle = move_star_particle.GetComponent<ParticleSystem>();
		GameObject get_star_effect = Particle<GetSterEffect>("GetStarEffect");
		Star star = Item<Star>(Define.DEFINE_TAG_STAR).GetComponent<Star>();
		star.move_star_particle = move_star_particle.GetComponent<MoveStarParticle>();
		star.get_star_effect = get_star_effect.GetComponent<GetSterEffect>();
		// BigStar shares the star's particle and effect templates rather than getting its own.
		BigStar big_star = Item<BigStar>(Define.DEFINE_TAG_BIGSTAR).GetComponent<BigStar>();
		big_star.move_star_particle = star.move_star_particle;
		big_star.get_star_effect = star.get_star_effect;
		Item<SpeedUp>(Define.DEFINE_TAG_SPEED_UP);
		Item<Chalk>(Define.DEFINE_TAG_CHALK);
		Item<Magnet>(Define.DEFINE_TAG_MAGNET);
		Item<Cannon>(Define.DEFINE_TAG_CANNON);
		// Needle is the one item that Host.Begin reports as a collision; every other tag gets
		// trigger messages.
		Item<Needle>(Define.DEFINE_TAG_NEEDLE);
	}

	private static void Sample()
	{
		// The Sample scene holds only the Sample component and the DirectTap plug-in object.
		Make("Sample", null, 0, 0).AddComponent<Sample>();
		Make("DirectTapPluginAndroid", null, 0, 0).AddComponent<DirectTapPluginAndroid>();
	}
}

// Test helper: a fresh start of one scene through the example host, with what it prints captured.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each fact, so this constructor runs before every test. Statics
/// such as Define's flags, Engine and PlayerPrefs outlive instances, which is why they are set back
/// here.
/// </summary>
public abstract class Play : IDisposable
{
	/// <summary>
	/// The real console is kept so that Dispose can restore it after Output has captured everything
	/// the stubs print.
	/// </summary>
	private readonly TextWriter console = Console.Out;
	protected readonly StringWriter Output = new StringWriter();

	protected Play()
	{
		Console.SetOut(this.Output);
		Engine.Reset();
		Define.GAME_MODE = Define.DEFINE_NORMAL_MODE;
		Define.DEFINE_WHITE_MODE_FLG = false;
		Define.DEFINE_DROID_MODE_FLG = false;
		Define.DEFINE_KESERAN_MODE_FLG = false;
		// The stub Application reads LANG, so English is the default unless a test sets another
		// value.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		// WORLD_RANKING_FILE is cleared so that a value set earlier does not carry into this test.
		Environment.SetEnvironmentVariable("WORLD_RANKING_FILE", null);
	}

	public void Dispose()
	{
		Console.SetOut(this.console);
	}

	protected void Start(string scene_name)
	{
		Host.Start(scene_name);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Run(line);
		}
	}

	// The countdown is 3 s: 150 frames.
	protected void StartRun()
	{
		this.Start("GameScene");
		// Five frames past the countdown leave each run just after launch.
		this.Run("frames 155");
	}

	protected static GameObject Find(string name)
	{
		// LastOrDefault picks the newest object with the name, so after a reload or a clone the
		// current one is found. A missing name gives null, which Get and Text then dereference.
		return Engine.SceneObjects.LastOrDefault(game_object => game_object.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<TextMesh>(name).text;
	}

	protected static ChalkLine NewestLine()
	{
		return Engine.SceneObjects.Select(game_object => game_object.GetComponent<ChalkLine>()).LastOrDefault(line => line != null);
	}

	protected static Player Player { get { return Get<Player>("Player"); } }

	// Screen pixels of a world point, as the main camera shows it.
	protected static string Pixels(Vector3 world)
	{
		Vector3 camera = Find("Main Camera").transform.position;
		// 10 pixels a unit and the centre 568, 320 match the stub camera at orthographicSize 32 on
		// a 1136 by 640 screen. For example, 20 units above the camera centre gives 568 520.
		return (int)Math.Round((world.x - camera.x) * 10 + 568) + " " + (int)Math.Round((world.y - camera.y) * 10 + 320);
	}

	protected int Count(string text)
	{
		// Counts output lines that contain the text, so a line with two hits counts once.
		return this.Output.ToString().Split('\n').Count(line => line.Contains(text));
	}
}

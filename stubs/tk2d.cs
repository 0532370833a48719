// Stand-in for 2D Toolkit (tk2d): one placeholder sprite collection in which every name has its own id, animated sprites and text meshes.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	private static readonly List<string> SpriteNames = new List<string> { string.Empty };

	public int spriteId;
	public Color color = Color.white;

	public int GetSpriteIdByName(string sprite_name)
	{
		if (!SpriteNames.Contains(sprite_name))
		{
			SpriteNames.Add(sprite_name);
		}
		return SpriteNames.IndexOf(sprite_name);
	}

	/// <summary>The name of the sprite on show.</summary>
	public string SpriteName { get { return SpriteNames[this.spriteId]; } }
}

public class tk2dSpriteAnimationFrame
{
	public int spriteId;
}

public class tk2dSpriteAnimationClip
{
	public tk2dSpriteAnimationFrame[] frames;
	public float fps;
}

// Shows the clip's frames one after another at ClipFps.
public class tk2dAnimatedSprite : tk2dSprite
{
	public tk2dSpriteAnimationClip CurrentClip;
	private float ClipTime;

	public float ClipFps
	{
		get { return this.CurrentClip.fps; }
		set { this.CurrentClip.fps = value; }
	}

	void Update()
	{
		if (this.CurrentClip == null || this.CurrentClip.frames.Length == 0)
		{
			return;
		}
		this.ClipTime += Time.deltaTime * this.ClipFps;
		this.spriteId = this.CurrentClip.frames[(int)this.ClipTime % this.CurrentClip.frames.Length].spriteId;
	}
}

// The text shows once committed.
public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;

	/// <summary>The text on show.</summary>
	public string CommittedText { get; private set; }

	public void Commit()
	{
		this.CommittedText = this.text;
	}
}

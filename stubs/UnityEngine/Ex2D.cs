// Stand-in for the ex2D sprite plug-in: blank placeholder art. An atlas knows every sprite name it
// is asked for, and every clip plays its frames once. Not ex2D's code.
using System.Collections.Generic;
using UnityEngine;

namespace ex2D
{
	// The scripts say "using ex2D;"; the sprite types themselves live in the global namespace.
	public static class Placeholder
	{
		public const int ClipFrames = 12;
		public const float FrameTime = 0.05f;
	}
}

public class exAtlas : Object
{
	static readonly List<string> names = new List<string>();

	public static readonly exAtlas blank = new exAtlas();

	public int GetIndexByName(string spriteName)
	{
		int i = names.IndexOf(spriteName);
		if (i < 0) { names.Add(spriteName); i = names.Count - 1; }
		return i;
	}

	internal static string NameOf(int index) { return index >= 0 && index < names.Count ? names[index] : ""; }
}

public class exSprite : MonoBehaviour
{
	public exAtlas atlas = exAtlas.blank;
	public int index = -1;
	public Color color = Color.white;
	public Vector2 scale = new Vector2(1f, 1f);

	// The name last shown: the sprite set, or the clip last played.
	internal string shown = "";

	public void SetSprite(exAtlas atlas, int index) { SetSprite(atlas, index, true); }

	public void SetSprite(exAtlas atlas, int index, bool useTextureOffset)
	{
		this.atlas = atlas;
		this.index = index;
		shown = exAtlas.NameOf(index);
	}
}

public class exSpriteFont : MonoBehaviour
{
	public string text = "";
}

public class exSpriteAnimation : MonoBehaviour
{
	// A clip that plays by itself when the object appears.
	public string defaultAnimation;
	internal string clip;
	internal bool playing;
	internal float frameTime;

	public void Play(string name) { Play(name, 0); }

	public void Play(string name, int frame)
	{
		clip = name;
		playing = true;
		exSprite sp = GetComponent<exSprite>();
		if (sp != null) sp.shown = name;
		frameTime = frame * ex2D.Placeholder.FrameTime;
	}

	public void Stop() { playing = false; frameTime = 0f; }

	public void Pause() { playing = false; }

	public bool IsPlaying(string name) { return playing && clip == name; }

	public int GetCurFrameIndex()
	{
		int i = (int)(frameTime / ex2D.Placeholder.FrameTime);
		return i < ex2D.Placeholder.ClipFrames ? i : ex2D.Placeholder.ClipFrames - 1;
	}

	internal void Advance(float dt)
	{
		if (!playing) return;
		frameTime += dt;
		if (frameTime >= ex2D.Placeholder.ClipFrames * ex2D.Placeholder.FrameTime) playing = false;
	}
}

// Stand-in for the 2D Toolkit (tk2d) plug-in: sprites that keep their sprite name and colour,
// sprite animators that run their clips' frames in time, and the UI bars' values. No drawing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	/// <summary>Stand-in only: the name last given to SetSprite.</summary>
	public string spriteName = "";
	public bool SetSprite(string name) { spriteName = name; return true; }
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }
	public string name = "";
	public int frameCount = 1;
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public tk2dSpriteAnimationClip GetClipByName(string name) { return System.Array.Find(clips, c => c.name == name); }
}

/// <summary>
/// Plays a clip for frameCount / fps seconds; a clip that does not loop then stops Playing and
/// rests on its last frame. A clip name missing from the library plays a one-frame placeholder.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public tk2dSpriteAnimationClip DefaultClip = new tk2dSpriteAnimationClip { name = "default" };
	private tk2dSpriteAnimationClip gClip;
	private float gClipTime;
	private bool gPlaying, gPaused;

	public tk2dSpriteAnimationClip CurrentClip { get { return gClip; } }
	/// <summary>True while a clip plays, paused too, as in tk2d.</summary>
	public bool Playing { get { return gPlaying; } }
	public bool Paused { get { return gPaused; } }

	public void Play() { Play(gClip ?? DefaultClip); }
	public void Play(string name)
	{
		tk2dSpriteAnimationClip clip = Library == null ? null : Library.GetClipByName(name);
		if (clip == null && DefaultClip != null && DefaultClip.name == name) clip = DefaultClip;
		Play(clip ?? new tk2dSpriteAnimationClip { name = name });
	}
	public void Play(tk2dSpriteAnimationClip clip)
	{
		gClip = clip;
		gClipTime = 0f;
		gPlaying = true;
		gPaused = false;
	}
	public void Stop() { gPlaying = false; }
	public void Pause() { gPaused = true; }
	public void Resume() { gPaused = false; }

	public virtual void LateUpdate() { UpdateAnimation(Time.deltaTime); }

	public void UpdateAnimation(float deltaTime)
	{
		if (!gPlaying || gPaused) return;
		gClipTime += deltaTime;
		if (gClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && gClipTime * gClip.fps >= gClip.frameCount) gPlaying = false;
	}
}

public class tk2dUIScrollbar : MonoBehaviour
{
	public float Value;
}

public class tk2dUIProgressBar : MonoBehaviour
{
	public float Value;
}

// Stand-in for the NGUI plug-in: the widgets, tweens and event delegates the scripts call, keeping
// the plain state they read (no drawing). Clicks come as NGUI sends them: SendMessage("OnClick").
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	private readonly Callback gCallback;
	public EventDelegate(Callback call) { gCallback = call; }

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (list.Exists(d => d.gCallback == callback)) return;
		list.Add(new EventDelegate(callback));
	}
	public static void Remove(List<EventDelegate> list, Callback callback) { list.RemoveAll(d => d.gCallback == callback); }
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) if (d.gCallback != null) d.gCallback();
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

/// <summary>A disabled button's collider is off, so NGUI sends it no click.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { Collider c = collider; return enabled && (c == null || c.enabled); }
		set { Collider c = collider; if (c != null) c.enabled = value; else enabled = value; }
	}
}

public class UIImageButton : UIButton { }

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
	void Update() { repositionNow = false; }
}

public class UIScrollView : MonoBehaviour { }

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
}

/// <summary>
/// Moves its object from `from` to `to` over duration seconds of real time, after delay; when
/// done it disables itself and calls onFinished. Enabling plays it (from the start once
/// finished); Reset rewinds it.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float gFactor;
	private float gStartTime, gLastTime;
	private bool gStarted;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp.gFactor = 0f;
		comp.enabled = true;
		comp.Restart();
		return comp;
	}

	public void Reset()
	{
		gFactor = 0f;
		Sample(0f);
		Restart();
	}

	void OnEnable()
	{
		if (gFactor >= 1f) gFactor = 0f;
		Restart();
	}

	/// <summary>The delay counts from the first frame, so a delay set after Begin holds.</summary>
	private void Restart() { gStarted = false; }

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		if (!gStarted)
		{
			gStarted = true;
			gLastTime = now;
			gStartTime = now + delay;
		}
		float step = now - System.Math.Max(gLastTime, gStartTime);
		gLastTime = now;
		if (now < gStartTime) return;
		gFactor = duration > 0f ? Mathf.Clamp01(gFactor + System.Math.Max(0f, step) / duration) : 1f;
		Sample(gFactor);
		if (gFactor >= 1f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

/*
 * Keeps a UI frame time that ignores Time.timeScale; Init seeds it, and Update should run once per
 * frame.
 */
using UnityEngine;

public static class tk2dUITime
{
	private static double lastRealTime = 0.0f;
	private static float _deltaTime = 1.0f / 60.0f;

	public static float deltaTime { get { return _deltaTime; } }

	public static void Init() 
	{
		lastRealTime = Time.realtimeSinceStartup;
		_deltaTime = Time.maximumDeltaTime;
	}

	public static void Update() 
	{
		float now = Time.realtimeSinceStartup;
		// When paused, real elapsed time is used, capped at 1/15 s.
		if (Time.timeScale < 0.001f) // delta time is not meaningful
		{
			_deltaTime = Mathf.Min ( 1.0f / 15.0f, (float)(now - lastRealTime) );
		}
		else
		{
			// For example, timeScale 0.5 with deltaTime 0.01 gives 0.02.
			_deltaTime = Time.deltaTime / Time.timeScale;
		}
		lastRealTime = now;
	}
}

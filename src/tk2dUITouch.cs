/*
 * Holds one touch or mouse pointer sample as an immutable value, built either from separate fields
 * or copied from a Unity Touch.
 */
using UnityEngine;

public struct tk2dUITouch
{
	/// <summary>
	/// Constant finger id for a mouse pointer sample.
	/// </summary>
	public const int MOUSE_POINTER_FINGER_ID = 9999;
	
	public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime) 
	{
		phase = _phase;
		fingerId = _fingerId;
		position = _position;
		deltaPosition = _deltaPosition;
		deltaTime = _deltaTime;
	}
	
	public tk2dUITouch(Touch touch)
	{
		phase = touch.phase;
		fingerId = touch.fingerId;
		position = touch.position;
		deltaPosition = touch.deltaPosition;
		deltaTime = touch.deltaTime;
	}
	
	public TouchPhase phase { get; private set; }

	public int fingerId { get; private set;	}
	
	public Vector2 position { get; private set; }

	public Vector2 deltaPosition { get; private set; }
	
	public float deltaTime { get; private set; }

	public override string ToString ()
	{
		// Comma-separated phase, finger id, position, position delta and time delta.
		return phase.ToString() + "," + fingerId + "," + position + "," + deltaPosition + "," + deltaTime;
	}
}

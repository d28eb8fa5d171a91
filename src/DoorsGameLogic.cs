using UnityEngine;
using System.Collections;

/// <summary>
/// The three-doors prefab of stage 1. Its child doors are "LeftDoor", "MiddleDoor" and
/// "RightDoor"; a door opens by a TweenScale that rolls it up to no height and closes by
/// rolling it back down. At each opening one door is picked at random to hide the figure, and
/// the figure MzbxsLogic makes for the round (its gMz, instantiated just after OpenDoors) is
/// moved behind that door. The taps come from OnLeftClicked, OnMiddleClicked and
/// OnRightClicked through MzbxsDispatcher; those sit on objects that stay in place while the
/// doors roll up, since a rolled-up door has no area left to tap.
/// </summary>
public class DoorsGameLogic : MonoBehaviour
{
	/// <summary>
	/// Seconds a door takes to open or to close.
	/// </summary>
	public float gDuration = 0.3f;

	private static DoorsGameLogic gInstance;
	private MzbxsDispatcher gMzbxsDispatcher;
	private Transform[] gDoors;
	private Vector3[] gClosedScales;
	private int gMzDoor;
	private bool gIsOpening;
	private bool gIsListening;

	void Awake ()
	{
		gInstance = this;
		gDoors = new Transform[] {
			transform.FindChild ("LeftDoor"),
			transform.FindChild ("MiddleDoor"),
			transform.FindChild ("RightDoor")
		};
		gClosedScales = new Vector3[gDoors.Length];
		for (int i = 0; i < gDoors.Length; i++) {
			gClosedScales [i] = gDoors [i].localScale;
		}
		// Set here rather than in Start, so a tap is answered as soon as the doors exist.
		gMzbxsDispatcher = MzbxsDispatcher.Instance ();
		gMzbxsDispatcher.OnLeftClicked = LeftClicked;
		gMzbxsDispatcher.OnMiddleClicked = MiddleClicked;
		gMzbxsDispatcher.OnRightClicked = RightClicked;
	}

	/// <summary>
	/// Opens the doors of the live prefab; MzbxsDispatcher.OnDoorOpenFinished follows when they
	/// are open.
	/// </summary>
	public static void OpenDoors ()
	{
		if (gInstance != null) {
			gInstance.Open ();
		}
	}

	/// <summary>
	/// Closes the doors of the live prefab; MzbxsDispatcher.OnDoorCloseFinished follows when they
	/// are shut.
	/// </summary>
	public static void CloseDoors ()
	{
		if (gInstance != null) {
			gInstance.Close ();
		}
	}

	private void Open ()
	{
		gMzDoor = Random.Range (0, 3);
		gIsOpening = true;
		for (int i = 0; i < gDoors.Length; i++) {
			Vector3 closed = gClosedScales [i];
			Play (i, closed, new Vector3 (closed.x, 0f, closed.z));
		}
		StartCoroutine (ShowMz ());
	}

	private void Close ()
	{
		gIsOpening = false;
		for (int i = 0; i < gDoors.Length; i++) {
			Vector3 closed = gClosedScales [i];
			Play (i, new Vector3 (closed.x, 0f, closed.z), closed);
		}
	}

	private void Play (int door, Vector3 from, Vector3 to)
	{
		TweenScale tween = UITweener.Begin<TweenScale> (gDoors [door].gameObject, gDuration);
		tween.from = from;
		tween.to = to;
		// The three doors move together, so the middle one alone reports the end, once per move.
		if (door == 1 && !gIsListening) {
			EventDelegate.Add (tween.onFinished, DoorsFinished);
			gIsListening = true;
		}
	}

	private void DoorsFinished ()
	{
		if (gIsOpening) {
			if (gMzbxsDispatcher.OnDoorOpenFinished != null) {
				gMzbxsDispatcher.OnDoorOpenFinished ();
			}
		} else {
			if (gMzbxsDispatcher.OnDoorCloseFinished != null) {
				gMzbxsDispatcher.OnDoorCloseFinished ();
			}
		}
	}

	/// <summary>
	/// MzbxsLogic makes the round's figure just after OpenDoors and destroys the last one in the
	/// same frame, so the new figure is looked up one frame later, by its clone name.
	/// </summary>
	private IEnumerator ShowMz ()
	{
		yield return null;
		MzbxsLogic logic = FindObjectOfType (typeof(MzbxsLogic)) as MzbxsLogic;
		if (logic != null && logic.gMz != null) {
			GameObject mz = GameObject.Find (logic.gMz.name + "(Clone)");
			if (mz != null) {
				Vector3 position = mz.transform.position;
				position.x = gDoors [gMzDoor].position.x;
				mz.transform.position = position;
			}
		}
	}

	private void LeftClicked ()
	{
		DoorClicked (0);
	}

	private void MiddleClicked ()
	{
		DoorClicked (1);
	}

	private void RightClicked ()
	{
		DoorClicked (2);
	}

	/// <summary>
	/// While the doors are open for taps, every tap on the figure's door scores and a tap on
	/// another door loses the game.
	/// </summary>
	private void DoorClicked (int door)
	{
		if (!MzbxsLogic.gIsClickable) {
			return;
		}
		if (door == gMzDoor) {
			if (gMzbxsDispatcher.OnScoreIncrease != null) {
				gMzbxsDispatcher.OnScoreIncrease ();
			}
		} else {
			if (gMzbxsDispatcher.OnGameLose != null) {
				gMzbxsDispatcher.OnGameLose ();
			}
		}
	}
}

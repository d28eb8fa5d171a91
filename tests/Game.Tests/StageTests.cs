using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZkScript.Article3;

/// <summary>Jobs 11 to 15: stages 1 (doors), 2 (basketball), 6 (coin throw), 8 (pests) and 9 (fish) played end to end.</summary>
public class StageTests : PlayTest
{
	static GameObject Prefab(string name, params string[] children)
	{
		GameObject p = Host.Prefab(name);
		foreach (string c in children) Make(c, p.transform);
		return p;
	}

	static GameObject Child(GameObject go, string name) { return go.transform.Find(name).gameObject; }

	static SceneEntity Stage(int index) { GameGrade.isNewRecode = false; return SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(index - 1); }

	/// <summary>Names of the clips the game's AudioManager started.</summary>
	static List<string> Played() { return AudioManager.Instance.GetComponents<AudioSource>().SelectMany(s => s.played).Select(c => c.name).ToList(); }

	static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

	// ---- Stage 1: doors ----

	static GameObject[] Doors()
	{
		Stage(1);
		Make("Dispatcher").AddComponent<MzbxsDispatcher>();
		GameObject doors = Prefab("Doors", "LeftDoor", "MiddleDoor", "RightDoor");
		Child(doors, "LeftDoor").transform.localPosition = new Vector3(-2, 0, 0);
		Child(doors, "RightDoor").transform.localPosition = new Vector3(2, 0, 0);
		doors.AddComponent<DoorsGameLogic>();
		GameObject ui = Prefab("UI", "Score");
		ui.AddComponent<UILogic>().gUILabel = Child(ui, "Score");
		Child(ui, "Score").AddComponent<UILabel>();
		MzbxsLogic logic = Make("Logic").AddComponent<MzbxsLogic>();
		logic.gMz = Prefab("Mz"); logic.gDoors = doors; logic.gReadyGo = Prefab("ReadyGo"); logic.gUI = ui; logic.gOut = Prefab("Out");
		GameObject[] taps = { Make("LeftTap"), Make("MiddleTap"), Make("RightTap") };
		taps[0].AddComponent<OnLeftClicked>(); taps[1].AddComponent<OnMiddleClicked>(); taps[2].AddComponent<OnRightClicked>();
		return taps;
	}

	/// <summary>The door the round's figure was moved behind.</summary>
	static int HidingDoor() { float x = GameObject.Find("Mz(Clone)").transform.position.x; return x < -1 ? 0 : x > 1 ? 2 : 1; }

	/// <summary>Runs to the next opening and returns how long it stayed open, tapping the hiding door twice.</summary>
	static float Opening(GameObject[] taps, int wrongAt = -1)
	{
		while (!MzbxsLogic.gIsClickable) Host.Frame();
		float start = Time.time;
		for (int f = 0; MzbxsLogic.gIsClickable; f++)
		{
			if (f == 3 || f == 9) taps[HidingDoor()].SendMessage("OnClick");
			if (f == wrongAt) taps[(HidingDoor() + 1) % 3].SendMessage("OnClick");
			Host.Frame();
		}
		return Time.time - start;
	}

	[Fact]
	public void DoorsOpenSevenTimesFasterAndTheHidingDoorScoresThenGrade()
	{
		GameObject[] taps = Doors();
		Run(2.4f);
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		taps[0].SendMessage("OnClick");
		Assert.Equal(0, UILogic.score);
		List<float> open = new List<float>();
		for (int i = 0; i < 7; i++) open.Add(Opening(taps));
		Assert.Null(GameObject.Find("ReadyGo(Clone)"));
		for (int i = 1; i < 7; i++) Assert.True(open[i] < open[i - 1] - 0.05f, string.Join(" ", open));
		Assert.Equal(14, UILogic.score);
		Assert.Equal("14", GameObject.Find("UI(Clone)").GetComponentInChildren<UILabel>().text);
		Run(1f);
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.Equal(14, DbData.GetDbHighScore(1));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	[Theory]
	[InlineData(2)]
	[InlineData(7)]
	public void AWrongDoorLosesAndGoesToFailTipsEvenInTheLastRound(int round)
	{
		GameObject[] taps = Doors();
		for (int i = 1; i < round; i++) Opening(taps);
		Opening(taps, 5);
		Assert.NotNull(GameObject.Find("Out(Clone)"));
		Run(3f);
		Assert.Equal("FailTips", Application.loadedLevelName);
		Assert.Equal(0, DbData.GetDbHighScore(1));
		NoExceptions();
	}
}

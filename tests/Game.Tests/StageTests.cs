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

	// ---- Stage 2: basketball ----

	[Fact]
	public void BasketballCountsDownThrowsScoresAndBouncesThenGrade()
	{
		Stage(2);
		Make("Dispatcher").AddComponent<Scene1Dispatcher>();
		GameObject buttons = Prefab("Buttons", "Ball1", "Ball2", "Ball3");
		Child(buttons, "Ball1").AddComponent<Scene1BallButtonClicked>();
		Child(buttons, "Ball2").AddComponent<Scene1Ball2ButtonClicked>();
		Child(buttons, "Ball3").AddComponent<Scene1Ball3ButtonClicked>();
		ZkLv1GameControl control = Make("Control").AddComponent<ZkLv1GameControl>();
		control.gBallButton = buttons; control.gReadyGo = Prefab("ReadyGo"); control.gBackGround = Prefab("Court");
		GameObject bounce = Prefab("Bounce"); bounce.AddComponent<Rigidbody>(); bounce.AddComponent<ZkBallMove>();
		GameObject explosion = Prefab("Explosion");
		ZkBallFlickRight flick = explosion.AddComponent<ZkBallFlickRight>(); flick.Ball2Prefab = bounce; flick.notGoal = new AudioClip("notGoal");
		GameObject ball = Prefab("Ball"); ball.AddComponent<Rigidbody>(); ball.AddComponent<ZkBallGoal>().explosion = explosion; ball.AddComponent<ZkBallFlick>();
		Make("Thrower").AddComponent<ZkCreateBall>().BallPrefab = ball;
		GameObject basket = Make("Basket"); basket.tag = "Basket"; basket.transform.position = new Vector3(0, 1, 0);
		ZkBasketMove move = basket.AddComponent<ZkBasketMove>(); move.goalClip = new AudioClip("goal");
		tk2dSpriteAnimator net = move.BasketSpriteAnimator = basket.AddComponent<tk2dSpriteAnimator>();
		net.DefaultClip.frameCount = 15;
		GameObject timer = Make("Timer"); timer.AddComponent<ZkTimerControl>().timeText = timer; timer.AddComponent<TextMesh>();
		GameObject score = Make("Score"); UILabel label = score.AddComponent<ZkScoreControl>().scoreText = score.AddComponent<UILabel>();
		GameObject face = Make("Face"); face.AddComponent<ZkJokeControl>();
		tk2dSpriteAnimator mouth = Make("mouth", face.transform).AddComponent<tk2dSpriteAnimator>();
		Run(2.3f);
		Assert.Equal("25.0", timer.GetComponent<TextMesh>().text);
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		Run(0.2f);
		Assert.Null(GameObject.Find("ReadyGo(Clone)"));
		Assert.Equal("24.9", timer.GetComponent<TextMesh>().text);
		Assert.NotEqual(0f, basket.transform.position.x);

		GameObject clone = GameObject.Find("Buttons(Clone)");
		GameObject[] balls = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Child(clone, "Ball" + (i + 1)).SendMessage("OnClick");
			balls[i] = GameObject.Find("Ball(Clone)");
			balls[i].name = "Thrown";
			Assert.Equal(new Vector3(2f * i - 2f, -4.45f, -6.26f), balls[i].transform.position);
			Assert.Equal(new Vector3(0, 50, 20), balls[i].rigidbody.velocity);
			balls[i].rigidbody.isKinematic = true;
		}
		// The physics engine carries the first ball up and down through the basket, then the second beside it.
		for (int i = 0; i < 2; i++)
			foreach (float y in new[] { 2.5f, 1f })
			{
				balls[i].transform.position = new Vector3(basket.transform.position.x + i, y, 0);
				Frames(2);
				if (i == 0 && y == 1f)
				{
					Assert.Equal(1, ZkScoreControl.ballScore);
					Assert.Equal("001", label.text);
					Assert.Equal("smile", mouth.CurrentClip.name);
					Assert.True(net.Playing);
					Assert.Contains("goal", Played());
				}
			}
		Assert.Equal(1, ZkScoreControl.ballScore);
		Assert.Equal("cry", mouth.CurrentClip.name);
		Assert.True(balls[1] == null);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		GameObject off = GameObject.Find("Bounce(Clone)");
		Assert.True(off.rigidbody.velocity.x > 0);
		Assert.Contains("notGoal", Played());

		Run(5f);
		Assert.True(off == null);
		while (float.Parse(timer.GetComponent<TextMesh>().text) > 0f) Host.Frame();
		Assert.Equal("", Application.loadedLevelName);
		Child(clone, "Ball1").SendMessage("OnClick");
		Assert.True(GameObject.Find("Ball(Clone)") == null);
		Run(1.6f);
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.Equal(1, DbData.GetDbHighScore(2));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	// ---- Stage 6: coin throw ----

	[Fact]
	public void CoinsAreThrownByTurnsAndCountedAndANewRoundPicksATarget()
	{
		Make("Dispatcher").AddComponent<Scene6Dispatcher>();
		GameObject target = Make("Target");
		target.AddComponent<Scene6NumManage>().numLable = target.AddComponent<UILabel>();
		target.AddComponent<TweenColor>();
		Scene6CreateCoin thrower = Make("Thrower").AddComponent<Scene6CreateCoin>();
		thrower.gLeftCoin = Prefab("LeftCoin"); thrower.gLeftCoin.AddComponent<Rigidbody>(); thrower.gLeftCoin.AddComponent<Scene6LeftCoinMove>();
		thrower.gRightCoin = Prefab("RightCoin"); thrower.gRightCoin.AddComponent<Rigidbody>(); thrower.gRightCoin.AddComponent<Scene6RightCoinMove>();
		GameObject left = Make("ImageButtonLeft"), right = Make("ImageButtonRight");
		left.AddComponent<BoxCollider>(); left.AddComponent<Scene6CoinButton1Clicked>(); UIImageButton leftButton = left.AddComponent<UIImageButton>();
		right.AddComponent<BoxCollider>(); right.AddComponent<Scene6CoinButton2Clicked>(); UIImageButton rightButton = right.AddComponent<UIImageButton>();
		Host.Frame();
		Scene6NumManage count = Scene6NumManage.Instance();

		left.SendMessage("OnClick");
		Assert.Equal(new Vector3(-4, -4, 1), GameObject.Find("LeftCoin(Clone)").transform.position);
		Assert.Equal(1, count.CoinCount);
		Assert.False(leftButton.isEnabled);
		Assert.True(rightButton.isEnabled);
		Host.Frame();
		Assert.True(GameObject.Find("LeftCoin(Clone)").rigidbody.velocity.x > 0);
		right.SendMessage("OnClick");
		Assert.Equal(new Vector3(4, -4, 1), GameObject.Find("RightCoin(Clone)").transform.position);
		Assert.Equal(2, count.CoinCount);
		Assert.True(leftButton.isEnabled);
		Assert.False(rightButton.isEnabled);
		Host.Frame();
		Assert.True(GameObject.Find("RightCoin(Clone)").rigidbody.velocity.x < 0);

		HashSet<int> targets = new HashSet<int>();
		for (int i = 0; i < 300; i++)
		{
			Scene6Dispatcher.Instance().OnChangeNum();
			targets.Add(int.Parse(count.numLable.text));
		}
		Assert.Equal(Enumerable.Range(1, 19), targets.OrderBy(n => n));
		Assert.Equal(0, count.CoinCount);
		Assert.True(leftButton.isEnabled && rightButton.isEnabled);
		Run(2f);
		Assert.Null(GameObject.Find("LeftCoin(Clone)"));
		Assert.Null(GameObject.Find("RightCoin(Clone)"));
		NoExceptions();
	}

	// ---- Stage 8: pests ----

	static GameObject Pests()
	{
		Stage(8);
		Make("Dc").AddComponent<ZkDc>();
		string[] walls = { "wallTop", "wallBottom", "wallLeft", "wallRight" };
		for (int i = 0; i < 4; i++) Make(walls[i]).transform.position = new Vector3(i < 2 ? 0 : i * 12 - 30, i < 2 ? 4 - 8 * i : 0, 0);
		ZkPestsManage manage = Make("Pests").AddComponent<ZkPestsManage>();
		manage.gPests = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject pest = manage.gPests[i] = Prefab("Pest" + i, "Body");
			pest.tag = "Pest";
			ZkPestsController c = pest.AddComponent<ZkPestsController>();
			c.gPetstKind = (ZkPestsController.E_Petsts)i; c.fly = new AudioClip("fly"); c.roach = new AudioClip("roach");
			Child(pest, "Body").AddComponent<tk2dSpriteAnimator>().DefaultClip.name = "pest" + i + "_move";
		}
		manage.gInsertPoint = Enumerable.Range(0, 5).Select(i => Make("Point" + i).transform).ToArray();
		GameObject page = Prefab("KillPage", "Time");
		page.AddComponent<ZkKillButton>().gTextTime = Child(page, "Time").AddComponent<UILabel>();
		GameObject evaluate = Prefab("Evaluate", "Best", "Good", "General", "Bad");
		ZkEvaluate e = evaluate.AddComponent<ZkEvaluate>();
		e.gBest = Child(evaluate, "Best"); e.gGood = Child(evaluate, "Good"); e.gGeneral = Child(evaluate, "General"); e.gBad = Child(evaluate, "Bad");
		e.best = new AudioClip("best"); e.good = new AudioClip("good"); e.general = new AudioClip("general"); e.bad = new AudioClip("bad");
		foreach (Transform t in evaluate.transform) t.gameObject.SetActive(false);
		ZkAticle3GameLogic logic = Make("Logic").AddComponent<ZkAticle3GameLogic>();
		logic.gReadyGo = Prefab("ReadyGo"); logic.gEvaluate = evaluate; logic.gKillButton = page; logic.gOut = Prefab("Out");
		return logic.gameObject;
	}

	/// <summary>Waits for a round's pests and kills them one by one, the last 1.2 s after they came; returns the shown ms.</summary>
	static int KillRound()
	{
		while (GameObject.FindGameObjectsWithTag("Pest").Length == 0) Host.Frame();
		float start = Time.time;
		GameObject page = GameObject.Find("KillPage(Clone)");
		for (int n = GameObject.FindGameObjectsWithTag("Pest").Length; n > 1; n--)
		{
			tk2dSpriteAnimator body = GameObject.FindGameObjectWithTag("Pest").GetComponentInChildren<tk2dSpriteAnimator>();
			page.SendMessage("ZkKillButton" + (n % 3 + 1));
			Assert.EndsWith("_dead", body.CurrentClip.name);
			Frames(3);
			Assert.Equal(n - 1, GameObject.FindGameObjectsWithTag("Pest").Length);
		}
		while (Time.time - start < 1.19f) Host.Frame();
		int shown = int.Parse(page.GetComponentInChildren<UILabel>().text);
		page.SendMessage("ZkKillButton1");
		return shown;
	}

	[Fact]
	public void SevenRoundsOfPestsAreTimedAndGradedThenTheAverageIsSaved()
	{
		Pests();
		Run(2.3f);
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		for (int round = 0; round < 7; round++)
		{
			Assert.InRange(KillRound(), 1180, 1230);
			Run(0.6f);
			GameObject badge = GameObject.Find("Evaluate(Clone)");
			Assert.Equal(new[] { "General" }, badge.GetComponentsInChildren<Transform>().Where(t => t.gameObject != badge && t.gameObject.activeSelf).Select(t => t.name));
			Assert.Equal(round + 1, Played().Count(c => c == "general"));
			Assert.Equal("", Application.loadedLevelName);
		}
		Run(1f);
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.InRange(DbData.GetDbHighScore(8), 1180, 1230);
		Assert.Equal("S", DbData.GetDbHighGrade(8));
		NoExceptions();
	}

	[Fact]
	public void ATapTooSoonAfterTheLastKillFailsToFailTips()
	{
		Pests();
		KillRound();
		Run(0.3f);
		GameObject.Find("KillPage(Clone)").SendMessage("ZkKillButton2");
		Assert.NotNull(GameObject.Find("Out(Clone)"));
		Run(2.6f);
		Assert.Null(GameObject.Find("Evaluate(Clone)"));
		Assert.Equal("FailTips", Application.loadedLevelName);
		NoExceptions();
	}
}

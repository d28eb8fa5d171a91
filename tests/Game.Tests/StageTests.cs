/*
 * Plays stages 1, 2, 6, 8 and 9 end to end on the host engine. Each builder wires the objects and
 * prefabs that stage's scene holds; the tests then send the clicks, presses and trigger messages a
 * player and the physics would cause, and run frames. Stage sets the current stage and clears the
 * new-record flag before a build, Frames, Run and Until advance game time, and Played lists the
 * clips the AudioManager started. Results are read from clones found by name, the static score
 * holders, the loaded level name and the database record.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZkScript.Article3;

/// <summary>Stages 1 (doors), 2 (basketball), 6 (coin throw), 8 (pests) and 9 (fish) played end to end.</summary>
public class StageTests : PlayTest
{
	/// <summary>
	/// A host prefab with empty children of the given names, which Child then reaches by name.
	/// </summary>
	static GameObject Prefab(string name, params string[] children)
	{
		GameObject p = Host.Prefab(name);
		foreach (string c in children) Make(c, p.transform);
		return p;
	}

	static GameObject Child(GameObject go, string name) { return go.transform.Find(name).gameObject; }

	/// <summary>
	/// GetSceneByIndex counts from 0, hence index - 1; the flag is cleared so an assert sees only
	/// this play's record.
	/// </summary>
	static void Stage(int index) { GameGrade.isNewRecode = false; SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(index - 1); }

	/// <summary>Names of the clips the game's AudioManager started.</summary>
	static List<string> Played() { return AudioManager.Instance.GetComponents<AudioSource>().SelectMany(s => s.played).Select(c => c.name).ToList(); }

	static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

	/// <summary>Runs frames until done, for at most 30 s of game time.</summary>
	static void Until(System.Func<bool> done)
	{
		// The 30 s limit turns a state that never comes into a failed assert instead of an endless
		// loop.
		for (float end = Time.time + 30f; !done(); Host.Frame()) Assert.True(Time.time < end, "timed out");
	}

	// ---- Stage 1: doors ----

	static GameObject[] Doors()
	{
		// The doors sit at x -2, 0 and 2, inside the bands HidingDoor uses (below -1, between,
		// above 1) to tell which door the figure was moved behind.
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
		// The taps are indexed left, middle, right, matching HidingDoor's 0, 1 and 2.
		GameObject[] taps = { Make("LeftTap"), Make("MiddleTap"), Make("RightTap") };
		taps[0].AddComponent<OnLeftClicked>(); taps[1].AddComponent<OnMiddleClicked>(); taps[2].AddComponent<OnRightClicked>();
		return taps;
	}

	/// <summary>The door the round's figure was moved behind.</summary>
	static int HidingDoor() { float x = GameObject.Find("Mz(Clone)").transform.position.x; return x < -1 ? 0 : x > 1 ? 2 : 1; }

	/// <summary>Runs to the next opening and returns how long it stayed open, tapping the hiding door twice.</summary>
	static float Opening(GameObject[] taps, int wrongAt = -1)
	{
		// The time is taken from the first clickable frame, so the result is how long the doors
		// stayed open.
		Until(() => MzbxsLogic.gIsClickable);
		float start = Time.time;
		for (int f = 0; MzbxsLogic.gIsClickable; f++)
		{
			// Two right taps per opening give 2 points a round, so seven rounds reach 14; the
			// wrong door is the next one round, e.g. door 0 when the figure hides behind door 2.
			if (f == 3 || f == 9) taps[HidingDoor()].SendMessage("OnClick");
			if (f == wrongAt) taps[(HidingDoor() + 1) % 3].SendMessage("OnClick");
			Host.Frame();
		}
		return Time.time - start;
	}

	[Theory]
	[InlineData(0)]
	[InlineData(20)]
	public void DoorsOpenSevenTimesFasterAndTheHidingDoorScoresThenGrade(int best)
	{
		// Bests of 0 and 20 bracket the 14 a full run scores, so only the first is beaten, setting
		// the flag and the saved high score.
		DbData.SaveToDB(1, best, best, 0);
		GameObject[] taps = Doors();
		// At 2.4 s ReadyGo is showing, and a tap before the first opening scores nothing.
		Run(2.4f);
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		taps[0].SendMessage("OnClick");
		Assert.Equal(0, UILogic.score);
		List<float> open = new List<float>();
		for (int i = 0; i < 7; i++) open.Add(Opening(taps));
		Assert.Null(GameObject.Find("ReadyGo(Clone)"));
		// Each opening must be more than 0.05 s shorter than the one before; the durations are
		// printed on failure.
		for (int i = 1; i < 7; i++) Assert.True(open[i] < open[i - 1] - 0.05f, string.Join(" ", open));
		Assert.Equal(14, UILogic.score);
		Assert.Equal("14", GameObject.Find("UI(Clone)").GetComponentInChildren<UILabel>().text);
		Run(1f);
		Assert.Equal("Grade", Application.loadedLevelName);
		// The high score kept is the larger of the 14 and the seeded best.
		Assert.Equal(System.Math.Max(14, best), DbData.GetDbHighScore(1));
		Assert.Equal(best < 14, GameGrade.isNewRecode);
		NoExceptions();
	}

	[Theory]
	[InlineData(2)]
	[InlineData(7)]
	public void AWrongDoorLosesAndGoesToFailTipsEvenInTheLastRound(int round)
	{
		// Rounds before the given one are played right; then a wrong tap on frame 5, after the
		// first right tap on frame 3, ends the run, and round 7 shows that the last round fails
		// instead of grading.
		GameObject[] taps = Doors();
		for (int i = 1; i < round; i++) Opening(taps);
		Opening(taps, 5);
		Assert.NotNull(GameObject.Find("Out(Clone)"));
		Run(3f);
		Assert.Equal("FailTips", Application.loadedLevelName);
		// The loss saves nothing, so stage 1 keeps the 0 of the fresh database.
		Assert.Equal(0, DbData.GetDbHighScore(1));
		NoExceptions();
	}

	// ---- Stage 2: basketball ----

	static GameObject Basketball()
	{
		// Stage 2: ball buttons and thrower, a ball whose goal check holds an explosion that
		// launches a bounce ball, the basket, a timer, a score label and a face whose mouth
		// animation shows smile or cry.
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
		// The Basket tag and y 1 put the basket between the two heights, 2.5 and 1, that the tests
		// move a ball through.
		GameObject basket = Make("Basket"); basket.tag = "Basket"; basket.transform.position = new Vector3(0, 1, 0);
		ZkBasketMove move = basket.AddComponent<ZkBasketMove>(); move.goalClip = new AudioClip("goal");
		(move.BasketSpriteAnimator = basket.AddComponent<tk2dSpriteAnimator>()).DefaultClip.frameCount = 15;
		// The timer writes to a TextMesh on the same object, and the tests parse its text as the
		// seconds left.
		GameObject timer = Make("Timer"); timer.AddComponent<ZkTimerControl>().timeText = timer; timer.AddComponent<TextMesh>();
		GameObject score = Make("Score"); score.AddComponent<ZkScoreControl>().scoreText = score.AddComponent<UILabel>();
		GameObject face = Make("Face"); face.AddComponent<ZkJokeControl>();
		Make("mouth", face.transform).AddComponent<tk2dSpriteAnimator>();
		return basket;
	}

	static tk2dSpriteAnimator Mouth() { return GameObject.Find("mouth").GetComponent<tk2dSpriteAnimator>(); }

	[Fact]
	public void BasketballCountsDownThrowsScoresAndBouncesThenGrade()
	{
		GameObject basket = Basketball();
		TextMesh timer = GameObject.Find("Timer").GetComponent<TextMesh>();
		// At 2.3 s the clock still shows 25.0 under ReadyGo; 0.2 s later ReadyGo is gone, the
		// clock reads 24.9 and the basket has moved off x 0.
		Run(2.3f);
		Assert.Equal("25.0", timer.text);
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		Run(0.2f);
		Assert.Null(GameObject.Find("ReadyGo(Clone)"));
		Assert.Equal("24.9", timer.text);
		Assert.NotEqual(0f, basket.transform.position.x);

		GameObject clone = GameObject.Find("Buttons(Clone)");
		GameObject[] balls = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Each button throws one ball from x -2, 0 or 2 at velocity (0, 50, 20); renaming the
			// clone lets the next Find reach the new ball, and making the bodies kinematic lets
			// the test place the balls by hand.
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
				// Ball 0 passes through the basket's x from 2.5 down to 1 and scores; ball 1
				// passes 1 unit to the right, so it is removed and an explosion sends a bounce
				// ball off to the right.
				balls[i].transform.position = new Vector3(basket.transform.position.x + i, y, 0);
				// Two frames at each height let the goal check see the position.
				Frames(2);
				if (i == 0 && y == 1f)
				{
					Assert.Equal(1, ZkScoreControl.ballScore);
					Assert.Equal("001", GameObject.Find("Score").GetComponent<UILabel>().text);
					Assert.Equal("smile", Mouth().CurrentClip.name);
					Assert.True(basket.GetComponent<tk2dSpriteAnimator>().Playing);
					Assert.Contains("goal", Played());
				}
			}
		Assert.Equal(1, ZkScoreControl.ballScore);
		Assert.Equal("cry", Mouth().CurrentClip.name);
		Assert.True(balls[1] == null);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		GameObject off = GameObject.Find("Bounce(Clone)");
		Assert.True(off.rigidbody.velocity.x > 0);
		Assert.Contains("notGoal", Played());

		// The bounce ball is gone within 5 s; once the clock reaches 0, a tap throws no ball, and
		// Grade loads 1.6 s later with 1 saved as a new best.
		Run(5f);
		Assert.True(off == null);
		Until(() => float.Parse(timer.text) <= 0f);
		Assert.Equal("", Application.loadedLevelName);
		Child(clone, "Ball1").SendMessage("OnClick");
		Assert.True(GameObject.Find("Ball(Clone)") == null);
		Run(1.6f);
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.Equal(1, DbData.GetDbHighScore(2));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	[Theory]
	[InlineData(-1f, -1)]
	[InlineData(2f, 0)]
	public void ABallBesideTheBasketBouncesToItsSideAndAFarOneFallsOn(float offset, int side)
	{
		// An offset of -1 is beside the basket, so the ball is removed and a bounce ball flies
		// left; an offset of 2 is too far, so no bounce ball appears and the ball stays to fall
		// on.
		GameObject basket = Basketball();
		Run(2.5f);
		GameObject.Find("Buttons(Clone)").transform.Find("Ball2").gameObject.SendMessage("OnClick");
		GameObject ball = GameObject.Find("Ball(Clone)");
		ball.rigidbody.isKinematic = true;
		foreach (float y in new[] { 2.5f, 1f })
		{
			ball.transform.position = new Vector3(basket.transform.position.x + offset, y, 0);
			Frames(2);
		}
		Assert.Equal(0, ZkScoreControl.ballScore);
		Assert.Equal("cry", Mouth().CurrentClip.name);
		GameObject off = GameObject.Find("Bounce(Clone)");
		Assert.Equal(side == 0, ball != null);
		Assert.Equal(side, off == null ? 0 : System.Math.Sign(off.rigidbody.velocity.x));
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
		// One frame runs before the count is fetched and the buttons are used.
		Host.Frame();
		Scene6NumManage count = Scene6NumManage.Instance();

		// Throws go by turns: the left coin starts at (-4, -4, 1) and flies right, and then only
		// the right button is enabled; the right coin mirrors it from x 4, and each throw adds 1
		// to CoinCount.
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
		// 300 new rounds must pick every target from 1 to 19 and no other; with 19 values, a miss
		// in 300 draws comes about twice in a million runs. Afterwards the count is 0 and both
		// buttons are enabled.
		for (int i = 0; i < 300; i++)
		{
			Scene6Dispatcher.Instance().OnChangeNum();
			targets.Add(int.Parse(count.numLable.text));
		}
		Assert.Equal(Enumerable.Range(1, 19), targets.OrderBy(n => n));
		Assert.Equal(0, count.CoinCount);
		Assert.True(leftButton.isEnabled && rightButton.isEnabled);
		// The thrown coins are gone 2 s later.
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
		// The formula puts wallTop at (0, 4), wallBottom at (0, -4), wallLeft at (-6, 0) and
		// wallRight at (6, 0).
		for (int i = 0; i < 4; i++) Make(walls[i]).transform.position = new Vector3(i < 2 ? 0 : i * 12 - 30, i < 2 ? 4 - 8 * i : 0, 0);
		ZkPestsManage manage = Make("Pests").AddComponent<ZkPestsManage>();
		manage.gPests = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// One prefab per E_Petsts value from 0 to 2, tagged Pest so the tests can count live
			// pests, with a body clip named pestN_move.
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
		// All four badges start hidden, and a round's result is expected to switch on exactly one.
		foreach (Transform t in evaluate.transform) t.gameObject.SetActive(false);
		ZkAticle3GameLogic logic = Make("Logic").AddComponent<ZkAticle3GameLogic>();
		logic.gReadyGo = Prefab("ReadyGo"); logic.gEvaluate = evaluate; logic.gKillButton = page; logic.gOut = Prefab("Out");
		return logic.gameObject;
	}

	/// <summary>Waits for a round's pests and kills them one by one, the last 1.2 s after they came; returns the shown ms.</summary>
	static int KillRound()
	{
		// All but the last pest are killed at once, each with the button n % 3 + 1; the body is
		// expected to switch to a _dead clip and the pest to be gone three frames later.
		Until(() => GameObject.FindGameObjectsWithTag("Pest").Length > 0);
		float start = Time.time;
		GameObject page = GameObject.Find("KillPage(Clone)");
		for (int n = GameObject.FindGameObjectsWithTag("Pest").Length; n > 1; n--)
		{
			tk2dSpriteAnimator body = GameObject.FindGameObjectWithTag("Pest").GetComponentInChildren<tk2dSpriteAnimator>();
			// E.g. with three pests the buttons used are ZkKillButton1 (n 3), then ZkKillButton3
			// (n 2), and ZkKillButton1 for the last.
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

	[Theory]
	[InlineData(0)]
	[InlineData(1000)]
	public void SevenRoundsOfPestsAreTimedAndGradedThenABetterAverageIsSaved(int best)
	{
		// A stored 0 counts as no record, while 1000 is kept against the run's 1180 to 1230, so
		// for this stage the lower average is the better one.
		DbData.SaveToDB(8, best, best, 6);
		Pests();
		Run(2.3f);
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		for (int round = 0; round < 7; round++)
		{
			// A round killed at about 1.2 s earns the General badge and its clip; the next round
			// follows with no level loaded, until the seventh.
			Assert.InRange(KillRound(), 1180, 1230);
			Run(0.6f);
			GameObject badge = GameObject.Find("Evaluate(Clone)");
			Assert.Equal(new[] { "General" }, badge.GetComponentsInChildren<Transform>().Where(t => t.gameObject != badge && t.gameObject.activeSelf).Select(t => t.name));
			Assert.Equal(round + 1, Played().Count(c => c == "general"));
			Assert.Equal("", Application.loadedLevelName);
		}
		// Grade loads 1 s after the seventh round.
		Run(1f);
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.InRange(DbData.GetDbHighScore(8), best > 0 ? best : 1180, best > 0 ? best : 1230);
		Assert.Equal(best == 0, GameGrade.isNewRecode);
		Assert.Equal("S", DbData.GetDbHighGrade(8));
		NoExceptions();
	}

	[Theory]
	[InlineData(0.3f)]
	[InlineData(0.6f)]
	public void ATapWithinHalfASecondAfterTheLastKillFailsToFailTipsALaterOneIsIgnored(float after)
	{
		Pests();
		KillRound();
		Run(after);
		GameObject.Find("KillPage(Clone)").SendMessage("ZkKillButton2");
		// The two delays, 0.3 and 0.6 s, sit on either side of 0.5 s: the early tap brings Out and
		// then FailTips, while the late one is ignored, the badge shows and the next round can
		// still be played.
		bool fails = after < 0.5f;
		Assert.Equal(fails, GameObject.Find("Out(Clone)") != null);
		Run(0.4f);
		Assert.Equal(!fails, GameObject.Find("Evaluate(Clone)") != null);
		Run(2.2f);
		Assert.Equal(fails ? "FailTips" : "", Application.loadedLevelName);
		if (!fails) KillRound();
		NoExceptions();
	}

	[Fact]
	public void ARetryAfterAPressOutPlaysTheRoundsAgain()
	{
		Pests();
		KillRound();
		Run(0.3f);
		GameObject.Find("KillPage(Clone)").SendMessage("ZkKillButton2");
		Assert.NotNull(GameObject.Find("Out(Clone)"));
		// After the out, a fail page sent ZkAticle3Resume restarts the rounds: one is played and
		// graded with a badge, and another follows with no level loaded.
		Make("FailPage").AddComponent<ZkAticle3FailPage>();
		Host.Frame();
		GameObject.Find("FailPage").SendMessage("ZkAticle3Resume");
		KillRound();
		Run(0.6f);
		Assert.NotNull(GameObject.Find("Evaluate(Clone)"));
		KillRound();
		Assert.Equal("", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void CrawlersAndFliersMoveOnEveryFrame()
	{
		Pests();
		ZkPestsManage manage = GameObject.Find("Pests").GetComponent<ZkPestsManage>();
		// Clones of pest kinds 0 and 1 must change position on each of 30 frames, after one frame
		// to start.
		GameObject[] pests = { (GameObject)Object.Instantiate(manage.gPests[0]), (GameObject)Object.Instantiate(manage.gPests[1]) };
		Host.Frame();
		for (int f = 0; f < 30; f++)
		{
			Vector3[] before = pests.Select(p => p.transform.position).ToArray();
			Host.Frame();
			for (int i = 0; i < 2; i++) Assert.NotEqual(before[i], pests[i].transform.position);
		}
		NoExceptions();
	}

	// ---- Stage 9: fish ----

	static GameObject Fish()
	{
		// Stage 9: the control is both the press area and the score board, the fish starts at (-2,
		// 2), the stone holds the top, bottom and score board colliders, and the floor and stones
		// scroll at speed 2.
		Stage(9);
		Make("Dispatcher").AddComponent<Scene4Dispatcher>();
		GameObject control = Prefab("Control", "Score");
		control.AddComponent<BoxCollider>(); control.AddComponent<UIButton>(); control.AddComponent<Scene4OnClick>();
		control.AddComponent<ScoreBoardLogic>().gUILabel = Child(control, "Score").AddComponent<UILabel>();
		GameObject fish = Prefab("Fish", "Body");
		fish.transform.position = new Vector3(-2, 2, 0);
		Fish f = fish.AddComponent<Fish>();
		f.gBody = Child(fish, "Body"); f.gBody.AddComponent<tk2dSpriteAnimator>();
		f.hit = new AudioClip("hit"); f.dead = new AudioClip("dead"); f.jump = new AudioClip("jump");
		GameObject stone = Prefab("Stone", "StoneTop", "StoneBottom", "ScoreIncreaseBoard");
		stone.AddComponent<RockBottom>().StantardSpeed = 2f;
		Child(stone, "StoneTop").AddComponent<StoneTop>(); Child(stone, "StoneBottom").AddComponent<BoxCollider>();
		Child(stone, "ScoreIncreaseBoard").AddComponent<BoxCollider>(); Child(stone, "ScoreIncreaseBoard").AddComponent<ScoreTrigger>().pass = new AudioClip("pass");
		GameObject backgrounds = Prefab("Backgrounds", "Floor", "Stones");
		RockScroll floor = Child(backgrounds, "Floor").AddComponent<RockScroll>(); floor.gRock = Prefab("Rock"); floor.Speed = 2f;
		Child(backgrounds, "Stones").AddComponent<StoneScroll>().gStone = stone;
		Child(backgrounds, "Stones").transform.localPosition = new Vector3(6, 0, 0);
		Scene4Logic logic = Make("Logic").AddComponent<Scene4Logic>();
		logic.gReadyGo = Prefab("ReadyGo"); logic.gUIRoot = control; logic.gFish = fish; logic.gBackgrounds = backgrounds;
		logic.gBgAmin = Make("Sea").AddComponent<tk2dSpriteAnimator>();
		logic.gBgAmin.DefaultClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
		// The build runs through ReadyGo: at 2.9 s the button is disabled and no fish exists, by
		// 3.1 s both have changed, and the fish clone is returned.
		Run(2.9f);
		Assert.False(GameObject.Find("Control(Clone)").GetComponent<UIButton>().isEnabled);
		Assert.Null(GameObject.Find("Fish(Clone)"));
		Run(0.2f);
		Assert.True(GameObject.Find("Control(Clone)").GetComponent<UIButton>().isEnabled);
		return GameObject.Find("Fish(Clone)");
	}

	/// <summary>
	/// A press is sent as OnPress, down then up.
	/// </summary>
	static void Press(bool down) { GameObject.Find("Control(Clone)").SendMessage("OnPress", down); }

	[Fact]
	public void TheFishRisesOnPressesScoresAGapOnceThenAStoneEndsTheRun()
	{
		GameObject fish = Fish();
		Press(true);
		Press(false);
		// A press sets the fish's vertical speed to 5 and plays jump; after 0.4 s it is above 2.5,
		// and by 1 s it is falling.
		Assert.Equal(5f, fish.rigidbody.velocity.y);
		Assert.Contains("jump", Played());
		Run(0.4f);
		Assert.True(fish.transform.position.y > 2.5f);
		Run(0.6f);
		Assert.True(fish.rigidbody.velocity.y < 0f);
		Press(true);
		Press(false);
		Run(0.3f);
		GameObject stone = GameObject.Find("Stone(Clone)");
		float x = stone.transform.position.x;
		// The stone must move left over three frames.
		Frames(3);
		Assert.True(stone.transform.position.x < x);
		GameObject board = Child(stone, "ScoreIncreaseBoard");
		// The trigger is sent from both sides as the physics would; the board is then removed and
		// the score counted once, to 1.
		board.SendMessage("OnTriggerEnter", fish.collider);
		fish.SendMessage("OnTriggerEnter", board.collider);
		Host.Frame();
		Assert.True(board == null);
		Assert.Equal(1, Scene4State.Instance.Score);
		Assert.Equal("1", GameObject.Find("Control(Clone)").GetComponentInChildren<UILabel>().text);
		Assert.Contains("pass", Played());

		// Touching the stone top ends the run: the sea animation plays, hit sounds, a later press
		// no longer gives speed 5, and Grade loads within 2 s with 1 as a new best.
		fish.SendMessage("OnTriggerEnter", Child(stone, "StoneTop").GetComponent<Collider>());
		Assert.True(GameObject.Find("Sea").GetComponent<tk2dSpriteAnimator>().Playing);
		Assert.Contains("hit", Played());
		Press(true);
		Assert.True(fish.rigidbody.velocity.y < 5f);
		Run(2f);
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.Equal(1, DbData.GetDbHighScore(9));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	[Fact]
	public void TheFloorEndsTheRunAndAWorseRunKeepsTheBest()
	{
		// With a best of 5 stored, the fish left without a press hits the floor, plays hit and
		// reaches Grade within 2 s, and the 5 stays saved with no new record.
		DbData.SaveToDB(9, 5, 5, 1);
		Fish();
		AudioSource[] sound = AudioManager.Instance.GetComponents<AudioSource>();
		Run(2f);
		Assert.Contains("hit", sound.SelectMany(s => s.played).Select(c => c.name));
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.Equal(5, DbData.GetDbHighScore(9));
		Assert.False(GameGrade.isNewRecode);
		NoExceptions();
	}
}

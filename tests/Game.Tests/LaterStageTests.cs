/*
 * Plays stages 10, 11 and 12 frame by frame on the test host and checks scores, sounds, saves and
 * the level each run ends on, then tries several grade and menu widgets on their own. Each stage
 * has a builder (Gzhdj, Cutting, Aliens) that picks the scene with GetSceneByIndex, which takes
 * the stage number minus one. The builder then fills the game logic's fields with prefabs and
 * hidden parts. Small helpers act as the player: tapping, waiting for a bar to fill, or tapping
 * the lowest alien. Objects are looked up by name, so a clone is found as its prefab name plus
 * "(Clone)".
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stages 10 (pouring), 11 (cutting), 12 (aliens) and the older widgets.</summary>
public class LaterStageTests : PlayTest
{

	/// <summary>The child at this path of names, made when missing.</summary>
	static GameObject At(GameObject root, string path)
	{
		// Walks the path one name at a time, reusing a child that exists and making one under the
		// current transform otherwise, so asking for "Head/head" twice gives the same object.
		Transform t = root.transform;
		foreach (string n in path.Split('/')) t = t.FindChild(n) ?? Make(n, t).transform;
		return t.gameObject;
	}
	static T Add<T>(GameObject root, string path) where T : Component { return At(root, path).AddComponent<T>(); }
	/// <summary>
	/// Deactivates the object at once so a test can later see whether the game turned it on.
	/// </summary>
	static GameObject Hidden(GameObject root, string path) { GameObject go = At(root, path); go.SetActive(false); return go; }
	static void Tap() { Host.mouseDown = true; Host.Frame(); }
	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Clips recorded by one of AudioManager's sources, in play order; the tests read source 1 for
	/// the pouring clip and source 2 for badges, cuts and warnings.
	/// </summary>
	static List<AudioClip> Played(int source) { return AudioManager.Instance.GetComponents<AudioSource>()[source].played; }

	// ---- Stage 10: pouring ----

	static tk2dUIProgressBar Gzhdj()
	{
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(9);
		GzhdjGameLogic g = Make("ScriptPoint").AddComponent<GzhdjGameLogic>();
		// The cup clone's progress bar is the level the tests watch while pouring, and the cup
		// also gets a wine child.
		g.gCup = Host.Prefab("Cup"); g.gCup.AddComponent<tk2dUIProgressBar>(); At(g.gCup, "wine");
		g.gWineOver = Hidden(Make("Scene"), "WineOver"); g.gWineFull = Hidden(Make("Scene2"), "WineFull");
		g.gZuiHan = Host.Prefab("ZuiHan");
		Add<tk2dSprite>(g.gZuiHan, "Head/head"); Add<TweenPosition>(g.gZuiHan, "Head/head").enabled = false;
		// The angry hands and the drink animations start hidden while the normal hands are
		// present, so a failed pour shows up as rightHandAngry becoming findable.
		foreach (string p in new[] { "RightHand/rightHandAngry", "LeftHand/leftHandAngry", "Drink/drink" })
		{
			Add<tk2dSpriteAnimator>(g.gZuiHan, p); Hidden(g.gZuiHan, p);
		}
		At(g.gZuiHan, "RightHand/rightHandNormal"); At(g.gZuiHan, "LeftHand/leftHandNormal"); Hidden(g.gZuiHan, "Drink");
		g.gUI = Host.Prefab("UI"); Add<UILabel>(g.gUI, "Camera/ScoreAnchor/Panel/ScoreLabel");
		g.gDaojiu = Host.Prefab("Daojiu"); g.gReadyGo = Host.Prefab("ReadyGo"); g.gOut = Host.Prefab("Out");
		g.gDaoJiuClip = new AudioClip("daojiu"); g.gHeJiuClip = new AudioClip("hejiu");
		// One frame lets the logic instantiate its prefabs; the bar returned is the clone's, not
		// the prefab's.
		Host.Frame();
		return GameObject.Find("Cup(Clone)").GetComponent<tk2dUIProgressBar>();
	}

	/// <summary>
	/// tk2dSprite keeps the last name passed to SetSprite, so this reads the face the logic chose
	/// for the last pour.
	/// </summary>
	static string Face() { return GameObject.Find("ZuiHan(Clone)").transform.FindChild("Head/head").GetComponent<tk2dSprite>().spriteName; }

	/// <summary>Waits while the wine rises to the level, then presses.</summary>
	static void PourTo(tk2dUIProgressBar bar, float level)
	{
		// The 3000-frame cap keeps a bar that never reaches the level from hanging the test; the
		// tap comes on the first frame at or above the level.
		for (int n = 0; bar.Value < level && n < 3000; n++) Host.Frame();
		Tap();
	}

	[Fact]
	public void Stage10NinePoursNearFullScoreAndSaveThenGrade()
	{
		tk2dUIProgressBar bar = Gzhdj();
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		// ReadyGo shows from the first frame and is gone by 2.4 s; 1.5 s later the cup is filling
		// and the pouring clip is the last one played on source 1.
		Run(2.4f);
		Assert.Null(GameObject.Find("ReadyGo(Clone)"));
		Run(1.5f);
		Assert.True(bar.Value > 0f);
		Assert.Equal("daojiu", Played(1).Last().name);
		// Each pour to 0.95 scores 300, so the label reads 300, 600 and so on up to 2700, and no
		// level loads before the ninth pour; the test waits 4.6 s before the next pour.
		for (int pour = 1; pour <= 9; pour++)
		{
			Assert.Equal("", Application.loadedLevelName);
			PourTo(bar, 0.95f);
			Assert.Equal("" + 300 * pour, Label("ScoreLabel"));
			Assert.Equal("gzhdj_anim_face3", Face());
			Run(4.6f);
			NoExceptions();
		}
		// Nine near-full pours end the stage on Grade, with 2700 saved as stage 10's best, graded
		// S and flagged as a new record.
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.Equal(2700, DbData.GetDbHighScore(10));
		Assert.Equal("S", DbData.GetDbHighGrade(10));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	[Fact]
	public void Stage10HalfACupScores100AndLittleScoresNothing()
	{
		tk2dUIProgressBar bar = Gzhdj();
		Run(2.4f);
		// A pour stopped at 0.6 scores 100 with face4. One stopped at 0.2 adds nothing and shows
		// face5, and 6 s later no level has loaded, so neither pour ends the stage.
		PourTo(bar, 0.6f);
		Assert.Equal("100", Label("ScoreLabel"));
		Assert.Equal("gzhdj_anim_face4", Face());
		Run(4.1f);
		PourTo(bar, 0.2f);
		Assert.Equal("100", Label("ScoreLabel"));
		Assert.Equal("gzhdj_anim_face5", Face());
		Run(6f);
		Assert.Equal("", Application.loadedLevelName);
		NoExceptions();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Stage10EmptyCupOrOverflowAngersTheDrinkerAndFails(bool overflow)
	{
		tk2dUIProgressBar bar = Gzhdj();
		Run(2.5f);
		// The overflow case never taps and waits until the bar passes 1; the other case taps at
		// once with the cup still empty. Both bring face2 and the angry hand, and WineOver appears
		// only on overflow.
		if (overflow) for (int n = 0; bar.Value <= 1f && n < 3000; n++) Host.Frame();
		else Tap();
		Host.Frame();
		Assert.Equal("gzhdj_anim_face2", Face());
		Assert.NotNull(GameObject.Find("rightHandAngry"));
		Assert.Equal(overflow, GameObject.Find("WineOver") != null);
		// Out shows within 2.1 s and FailTips loads 2.6 s later, with nothing saved for stage 10.
		Run(2.1f);
		Assert.NotNull(GameObject.Find("Out(Clone)"));
		Run(2.6f);
		Assert.Equal("FailTips", Application.loadedLevelName);
		Assert.Equal(0, DbData.GetDbHighScore(10));
		NoExceptions();
	}

	// ---- Stage 11: cutting ----

	static void Cutting()
	{
		// Each of the eight item prefabs carries a scrollbar that the tests tap down to zero. The
		// badge clips share their badge's name, so a shown badge can be matched to the last sound
		// played.
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(10);
		Make("Dc").AddComponent<ZkDc>(); Make("Dispatcher").AddComponent<Scene2Dispatcher>();
		Make("Knife").AddComponent<tk2dSpriteAnimator>();
		GameController g = Make("ScriptPoint").AddComponent<GameController>();
		g.gReadyGo = Host.Prefab("ReadyGo"); g.gOut = Host.Prefab("Out");
		g.Tips = Host.Prefab("Tips");
		ZkEvaluate ev = g.Tips.AddComponent<ZkEvaluate>();
		ev.gBest = Hidden(g.Tips, "best"); ev.gGood = Hidden(g.Tips, "good"); ev.gGeneral = Hidden(g.Tips, "general"); ev.gBad = Hidden(g.Tips, "bad");
		ev.best = new AudioClip("best"); ev.good = new AudioClip("good"); ev.general = new AudioClip("general"); ev.bad = new AudioClip("bad");
		g.gUIRoot = Host.Prefab("UIRoot");
		// Scene2UIRoot's label is the Time label that the tests parse.
		g.gUIRoot.AddComponent<Scene2UIRoot>().gUILabel = Add<UILabel>(g.gUIRoot, "Camera/Anchor/Time");
		// The Cut button carries both a UIButton and ButtonOnclicked; Cut() sends OnClick to it by
		// name.
		Add<UIButton>(g.gUIRoot, "Camera/Anchor/Cut"); Add<ButtonOnclicked>(g.gUIRoot, "Camera/Anchor/Cut");
		g.prefab = Enumerable.Range(0, 8).Select(i => { GameObject p = Host.Prefab("Item" + i); p.AddComponent<tk2dUIScrollbar>(); return p; }).ToArray();
		g.CreateCutThing = Make("CreateCutThing").transform; g.CutPoint = Make("CutPoint").transform;
		g.Hand = Make("Hand"); g.HandOutPoint = Make("HandOut").transform; g.HandPoint = Make("HandPoint").transform;
		g.gKnifeAudio = new AudioClip("knife"); g.gCutAudio = new AudioClip("cut");
	}

	/// <summary>
	/// Null until the game has an item out, and null again once that item is removed, as the resume
	/// test checks.
	/// </summary>
	static tk2dUIScrollbar Item() { return Object.FindObjectOfType<tk2dUIScrollbar>(); }
	static void Cut() { GameObject.Find("Cut").SendMessage("OnClick"); }

	/// <summary>Plays the seven items, tapping one at a time until each clears.</summary>
	static void PlaySevenItems()
	{
		Run(2.4f);
		for (int item = 0; item < 7; item++)
		{
			// Waits up to 100 frames for the next item, then 0.7 s more before tapping; the Time
			// label must then lie in 600..9999.
			for (int n = 0; Item() == null && n < 100; n++) Host.Frame();
			Run(0.7f);
			tk2dUIScrollbar bar = Item();
			Assert.InRange(int.Parse(Label("Time")), 600, 9999);
			// Taps 0.35 s apart until the bar reaches zero; more than 20 taps, or a tips badge
			// appearing before the bar is empty, fails the test.
			for (int taps = 0; bar.Value > 0f; taps++)
			{
				Assert.True(taps < 20, "an item needs at most 20 taps");
				Assert.Null(GameObject.Find("Tips(Clone)"));
				Cut();
				Run(0.35f);
			}
			ZkEvaluate tips = GameObject.Find("Tips(Clone)").GetComponent<ZkEvaluate>();
			// Exactly one of the four badges is shown, and since each clip bears its badge's name,
			// the last sound on source 2 must belong to that badge.
			GameObject badge = Assert.Single(new[] { tips.gBest, tips.gGood, tips.gGeneral, tips.gBad }, b => b.activeSelf);
			Assert.Equal(badge.name, Played(2).Last().name);
			Run(1.1f);
			// Uses == rather than Assert.Null, because a destroyed UnityEngine object equals null
			// only through its overloaded operator; 1.1 s after the badge the item is gone.
			Assert.True(bar == null);
			NoExceptions();
		}
		// One more second lets the stage move on after the seventh item.
		Run(1f);
	}

	[Fact]
	public void Stage11SevenItemsClearedByExactTapsSaveTheAverageThenGrade()
	{
		Cutting();
		PlaySevenItems();
		Assert.Equal("Grade", Application.loadedLevelName);
		// On a first run the result, somewhere in 1000..9999, is saved as both the best and the
		// own score for stage 11.
		int ms = SceneGlobal.CurScene.OwnScore;
		Assert.InRange(ms, 1000, 9999);
		Assert.Equal(ms, DbData.GetDbHighScore(11));
		Assert.Equal(ms, DbData.GetDbOwnScore(11));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	[Fact]
	public void Stage11ASlowerAverageThanTheBestIsNotSaved()
	{
		// A saved 1000 is kept because every run here scores above 1000, so for stage 11 a higher
		// result counts as worse.
		DbData.SaveToDB(11, 1000, 1000, 6);
		Cutting();
		PlaySevenItems();
		Assert.Equal("Grade", Application.loadedLevelName);
		Assert.True(SceneGlobal.CurScene.OwnScore > 1000);
		Assert.Equal(1000, DbData.GetDbHighScore(11));
		Assert.False(GameGrade.isNewRecode);
		NoExceptions();
	}

	[Fact]
	public void Stage11OneTapTooManyFails()
	{
		Cutting();
		// Taps one frame apart and keeps going past the tap that would empty the bar, at most 21
		// taps, until Out appears. The item is then removed with the cut sound played and no badge
		// shown, and FailTips follows.
		Run(3.1f);
		tk2dUIScrollbar bar = Item();
		for (int taps = 0; GameObject.Find("Out(Clone)") == null; taps++)
		{
			Assert.True(taps <= 20);
			Cut();
			Host.Frame();
		}
		Run(0.5f);
		Assert.True(bar == null);
		Assert.Contains(Played(2), c => c.name == "cut");
		Assert.Null(GameObject.Find("Tips(Clone)"));
		Run(2.1f);
		Assert.Equal("FailTips", Application.loadedLevelName);
		Assert.Equal(0, DbData.GetDbHighScore(11));
		NoExceptions();
	}

	// ---- Stage 12: aliens ----

	static GameObject Alien(string name, string tag)
	{
		GameObject e = Host.Prefab(name);
		e.tag = tag;
		e.AddComponent<TweenRotation>(); e.AddComponent<LzxxdnEnemyMove>(); e.AddComponent<BoxCollider>();
		e.AddComponent<tk2dSpriteAnimator>();
		LzxxdnEnemyManager m = e.AddComponent<LzxxdnEnemyManager>();
		m.boom1 = new AudioClip("boom1"); m.boom2 = new AudioClip("boom2");
		return e;
	}

	static GameObject Aliens()
	{
		// Index 11 is stage 12. The camera at z -10 with half-height 5 matches TapOn's mapping,
		// and its position is read later to detect the shake.
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(11);
		Make("Dispatcher").AddComponent<LzxxdnDispatcher>();
		GameObject cam = Make("tk2dCamera");
		cam.tag = "MainCamera"; cam.transform.localPosition = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = 5; cam.AddComponent<LzxxdnShake>(); cam.AddComponent<LzxxdnHit>();
		Make("Cloud").AddComponent<LzxxdnCloudMove>();
		LzxxdnGameLogic g = Make("ScriptPoint").AddComponent<LzxxdnGameLogic>();
		g.gReadyGo = Host.Prefab("ReadyGo");
		g.gLzxxdnUI = Host.Prefab("UI"); Add<UILabel>(g.gLzxxdnUI, "Camera/ScoreAnchor/Panel/score").text = "0";
		// Cross clones, tagged cross, count the aliens that got past; the test expects exactly one
		// per missed alien.
		g.gCrossEnemy = Host.Prefab("Cross"); g.gCrossEnemy.tag = "cross"; g.gCrossEnemy.AddComponent<tk2dSprite>(); g.gCrossEnemy.AddComponent<LzxxdnCrossEnemy>();
		g.gWarning = new AudioClip("warning");
		// The big alien (enemy2) has hidden children Boom1 and Boom2, which its first and second
		// hits turn on.
		GameObject big = Alien("Big", "enemy2");
		Hidden(big, "Boom1"); Hidden(big, "Boom2");
		// The spawner chooses between a small alien tagged enemy1 and the big one tagged enemy2.
		Make("Spawner").AddComponent<LzxxdnCreateEnemy>().enemies = new[] { Alien("Small", "enemy1"), big };
		return cam;
	}

	/// <summary>Taps the screen point over the object (camera at 0,0 with half height 5 on 960 x 640).</summary>
	static void TapOn(GameObject go)
	{
		Vector3 p = go.transform.position;
		// The half-width is 7.5 for a 960 x 640 screen. World (0, 0) maps to (480, 320), and (7.5,
		// 5) maps to the corner (960, 640).
		Host.mousePosition = new Vector3((p.x / 7.5f + 1) / 2 * 960, (p.y / 5 + 1) / 2 * 640, 0);
		Tap();
	}

	static int Score() { return int.Parse(Label("score")); }
	static IEnumerable<GameObject> Falling()
	{
		// Only aliens whose collider is still on, which the test below shows means every alien not
		// yet killed.
		return GameObject.FindGameObjectsWithTag("enemy1").Concat(GameObject.FindGameObjectsWithTag("enemy2")).Where(x => x.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void Stage12TapsScoreThreeAliensPastEndTheGameSavedThenGrade()
	{
		GameObject cam = Aliens();
		Run(2.5f);
		Assert.Null(GameObject.Find("ReadyGo(Clone)"));
		Dictionary<GameObject, int> hits = new Dictionary<GameObject, int>();
		int bigKills = 0;
		// Phase one taps the lowest live alien each frame until the score reaches 650 or the clock
		// reaches 60 s. A small alien gives 10 and dies. A big one shows Boom1, then Boom2, and
		// gives 20 on the third tap, its collider staying on until then.
		while (Score() < 650 && Time.time < 60f)
		{
			Host.Frame();
			GameObject e = Falling().OrderBy(x => x.transform.position.y).FirstOrDefault();
			if (e == null) continue;
			int before = Score();
			TapOn(e);
			if (e.tag == "enemy1") Assert.Equal(before + 10, Score());
			else
			{
				hits[e] = hits.TryGetValue(e, out int n) ? n + 1 : 1;
				Assert.Equal(hits[e] == 3 ? before + 20 : before, Score());
				if (hits[e] < 3) Assert.True(e.transform.FindChild("Boom" + hits[e]).gameObject.activeSelf);
				else bigKills++;
			}
			// Small aliens never enter hits, so they must lose their collider on their first tap.
			Assert.Equal(hits.TryGetValue(e, out int k) && k < 3, e.GetComponent<BoxCollider>().enabled);
		}
		Assert.True(bigKills > 0);
		// By this score the speed has risen to at least 3, the spawn interval is 0.5 and the
		// camera has not moved.
		Assert.True(LzxxdnGameLogic.speed >= 3f);
		Assert.Equal(0.5f, LzxxdnGameLogic.spawnTime);
		Assert.Equal(new Vector3(0, 0, -10), cam.transform.localPosition);
		int score = Score(), passed = 0;
		List<GameObject> falling = new List<GameObject>();
		// Phase two taps nothing. An alien that was live last frame and is destroyed now has got
		// past, and each one adds a cross. The game ends on the third, with three warning sounds,
		// and the camera shakes on the next frame; 900 frames bound the wait.
		for (int n = 0; !LzxxdnGameLogic.isGameOver && n < 900; n++)
		{
			Host.Frame();
			passed += falling.Count(x => x == null);
			falling = Falling().ToList();
			Assert.Equal(passed, GameObject.FindGameObjectsWithTag("cross").Length);
		}
		Assert.Equal(3, passed);
		Assert.Equal(3, Played(2).Count(c => c.name == "warning"));
		Host.Frame();
		Assert.NotEqual(new Vector3(0, 0, -10), cam.transform.localPosition);
		Run(1.1f);
		Assert.Equal("Grade", Application.loadedLevelName);
		// Grade loads 1.1 s later, with the phase-one score kept as the own score and saved as
		// stage 12's best.
		Assert.Equal(score, SceneGlobal.CurScene.OwnScore);
		Assert.Equal(score, DbData.GetDbHighScore(12));
		Assert.True(GameGrade.isNewRecode);
		NoExceptions();
	}

	// ---- Older widgets ----

	[Fact]
	public void ZkGradeUICountsUpAndResumeRestartsTheCuttingGame()
	{
		// Starts the cutting stage so that an item and a UIRoot exist, then drives ZkGradeUI
		// alone. With Score 250 and State 2 its label counts up: partway after 1 s and at 250 by 4
		// s.
		Cutting();
		Run(3.2f);
		GameObject oldRoot = GameObject.Find("UIRoot(Clone)");
		ZkGradeUI ui = Make("GradeUI").AddComponent<ZkGradeUI>();
		ui.gLableScore = Add<UILabel>(ui.gameObject, "Score");
		ui.Score = 250;
		ui.State = 2;
		Run(1f);
		Assert.InRange(int.Parse(ui.gLableScore.text), 1, 249);
		Run(3f);
		Assert.Equal("250", ui.gLableScore.text);
		Assert.NotNull(Item());
		// ZkGameResume restarts the cutting game: the old UIRoot and item go, ReadyGo shows again,
		// and the new Time label reads 0000.
		ui.SendMessage("ZkGameResume");
		Host.Frame();
		Assert.True(oldRoot == null);
		Assert.Null(Item());
		Assert.NotNull(GameObject.Find("ReadyGo(Clone)"));
		Assert.Equal("0000", Label("Time"));
		NoExceptions();
	}

	[Fact]
	public void ZkGameGradeFillsToItsGrade()
	{
		ZkGameGrade g = Make("Grade").AddComponent<ZkGameGrade>();
		TextMesh[] texts = "SABCDE".Select(c => Add<TextMesh>(g.gameObject, "Text" + c)).ToArray();
		g.gTextS = texts[0]; g.gTextA = texts[1]; g.gTextB = texts[2]; g.gTextC = texts[3]; g.gTextD = texts[4]; g.gTextE = texts[5];
		GameObject[] anims = "SABCDE".Select(c => Hidden(g.gameObject, "Anim" + c)).ToArray();
		g.gAninS = anims[0]; g.gAninA = anims[1]; g.gAninB = anims[2]; g.gAninC = anims[3]; g.gAninD = anims[4]; g.gAninE = anims[5];
		g.gSyr = Hidden(g.gameObject, "Syr");
		g.gProgress = Add<tk2dUIProgressBar>(g.gameObject, "Bar"); g.gScrollbar = Add<tk2dUIScrollbar>(g.gameObject, "Scroll");
		g.gGradeShow = Add<tk2dSprite>(g.gameObject, "Letter");
		// This is stage 12's scene. With Grade 4 the six texts show its thresholds from S down to
		// E, and the bar fills toward 5/7.
		g.Scene = SceneGlobal.GetSceneByIndex(11);
		g.Grade = 4;
		Run(1f);
		Assert.Equal(new[] { "900", "850", "800", "700", "600", "400" }, texts.Select(t => t.text));
		Assert.True(g.gProgress.Value < 5f / 7);
		Assert.True(g.gGradeShow.gameObject.activeSelf);
		Run(2f);
		// After 3 s the bar rests at 5/7 - 0.001 and the scrollbar matches it. The letter sprite
		// is hidden and only the B animation, third in SABCDE, is on.
		Assert.Equal(5f / 7 - 0.001f, g.gProgress.Value, 4);
		Assert.Equal(g.gProgress.Value, g.gScrollbar.Value);
		Assert.False(g.gGradeShow.gameObject.activeSelf);
		Assert.Equal(new[] { false, false, true, false, false, false }, anims.Select(a => a.activeSelf));
		NoExceptions();
	}

	[Fact]
	public void ZkTopBgAnimFlipsItsSpritesAndShowsTheSavedBest()
	{
		// The int pref appears as the best label, and State 1 picks the icon zk_sa_ui_map_1.
		PlayerPrefs.SetInt("scene2MaxScore", 1432);
		ZkTopBgAnim a = Make("Top").AddComponent<ZkTopBgAnim>();
		a.sprite0 = Hidden(a.gameObject, "s0"); a.sprite1 = Hidden(a.gameObject, "s1");
		a.gUILabel = Add<UILabel>(a.gameObject, "Best"); a.gUIIcon = Add<UISprite>(a.gameObject, "Icon");
		a.State = 1;
		Run(0.14f);
		Assert.Equal("1432", a.gUILabel.text);
		Assert.Equal("zk_sa_ui_map_1", a.gUIIcon.spriteName);
		Assert.True(a.sprite0.activeSelf && !a.sprite1.activeSelf);
		int flips = 0;
		// Over 18 frames exactly one of the two sprites is on at a time, and they swap 5 to 7
		// times; the range leaves slack for frame timing.
		for (int i = 0; i < 18; i++)
		{
			bool was = a.sprite0.activeSelf;
			Host.Frame();
			Assert.NotEqual(a.sprite0.activeSelf, a.sprite1.activeSelf);
			if (a.sprite0.activeSelf != was) flips++;
		}
		Assert.InRange(flips, 5, 7);
		NoExceptions();
	}

	[Theory]
	[InlineData(0, 36f, 0.8f)]
	[InlineData(1, 1750f, 0.8f)]
	[InlineData(2, 0f, 1400f / 9999)]
	public void StateChooseFillsItsBarByMode(int mode, float best, float fill)
	{
		// Each mode reads its best from scene<mode+1>MaxScore. Mode 0 with 36 and mode 1 with 1750
		// fill 0.8, and mode 2 with 0 fills 1400/9999. Only that mode's panel shows, the S label
		// reads 45 for mode 0 and 1300 otherwise, and the slider is disabled.
		PlayerPrefs.SetFloat("scene" + (mode + 1) + "MaxScore", best);
		StateChoose.state = mode;
		StateChoose s = Make("StateChoose").AddComponent<StateChoose>();
		s.Sprites = Enumerable.Range(0, 3).Select(i => { GameObject p = Hidden(s.gameObject, "Mode" + i); return p.AddComponent<UIPanel>(); }).ToArray();
		UILabel[] labels = "EDCBAS".Select(c => Add<UILabel>(s.gameObject, "Label" + c)).ToArray();
		s.gE = labels[0]; s.gD = labels[1]; s.gC = labels[2]; s.gB = labels[3]; s.gA = labels[4]; s.gS = labels[5];
		s.slider = Add<UISlider>(s.gameObject, "Slider");
		Run(0.1f);
		Assert.Equal(fill, s.slider.value, 4);
		Assert.Equal(Enumerable.Range(0, 3).Select(i => i == mode), s.Sprites.Select(p => p.gameObject.activeSelf));
		Assert.Equal(mode == 0 ? "45" : "1300", s.gS.text);
		Assert.False(s.slider.enabled);
		NoExceptions();
	}

	[Fact]
	public void ZkReadyGoTurnsReadyIntoGo()
	{
		// Ready stays up past 0.9 s, and Go has replaced it by 1.1 s.
		ZkReadyGo r = Make("ReadyGo").AddComponent<ZkReadyGo>();
		r.gReady = At(r.gameObject, "Ready"); r.gGo = Hidden(r.gameObject, "Go");
		Run(0.9f);
		Assert.True(r.gReady.activeSelf && !r.gGo.activeSelf);
		Run(0.2f);
		Assert.True(!r.gReady.activeSelf && r.gGo.activeSelf);
		NoExceptions();
	}
}

/*
 * Builds each menu scene by hand (title, main menu, stage map, stage page, in-game menu and pause
 * page) and presses its buttons. Buttons are pressed either by SendMessage with the handler's name
 * or by tapping a world point through the main camera. The tests check the level loaded, coins,
 * prefs and which dialogs are showing. Builder helpers set the fields the menu scripts read, and
 * after a level loads a test builds the objects it needs again. Static state such as
 * Loading.gState, SceneGlobal.CurScene, coins and prefs carries the results the asserts read.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Title, main menu, stage map, stage page, in-game menu and pause.</summary>
public class MenuTests : PlayTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so resetting the static Loading.gState here stops
	/// one test's value (1 or 3 below) from reaching the next.
	/// </summary>
	public MenuTests()
	{
		Loading.gState = 0;
	}

	// ---- helpers: the objects each scene holds, placeholders for art ----

	static T Add<T>(string name, Transform parent = null) where T : Component { return Make(name, parent).AddComponent<T>(); }

	static GameObject Inactive(string name)
	{
		GameObject go = Make(name);
		go.SetActive(false);
		return go;
	}

	static void MakeCamera()
	{
		// Tagged MainCamera at z -10 with half-height 5, which is what Tap's mapping assumes.
		Camera cam = Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.orthographicSize = 5f;
		cam.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>A press at a world point seen through the main camera (5 high, 960x640), for one frame.</summary>
	static void Tap(Vector3 world)
	{
		// The half-width of 7.5 is 5 times the 960 x 640 aspect. For example, Again at (-2, -2.3)
		// becomes (352, 172.8): (-0.267 + 1) / 2 x 960 and (-0.46 + 1) / 2 x 640.
		Host.mousePosition = new Vector3((world.x / 7.5f + 1f) / 2f * Host.screenWidth, (world.y / 5f + 1f) / 2f * Host.screenHeight, 0);
		Host.mouseDown = true;
		Host.Frame();
	}

	static GameObject Found(string name) { return GameObject.Find(name); }

	static void Load(string level)
	{
		Application.LoadLevel(level);
		Host.Frame();
	}

	// ---- title ----

	static GameObject Actor(string name, Vector3 at, bool animated)
	{
		GameObject go = Make(name);
		go.transform.position = at;
		go.AddComponent<tk2dSprite>();
		// The collider lets a tap hit the actor, and the sprite records the names the title
		// scripts set.
		go.AddComponent<BoxCollider>();
		if (animated) go.AddComponent<tk2dSpriteAnimator>();
		return go;
	}

	[Fact]
	public void TitleRaisesItsActorsAndATapHitsThem()
	{
		MakeCamera();
		GameObject left = Actor("MosterLeft", new Vector3(-5, -3, 0), false), right = Actor("MosterRight", new Vector3(5, -3, 0), false);
		GameObject child = Actor("Child", new Vector3(0, 1.17f, 0.01f), true), fly = Actor("Fly", new Vector3(6, 3, 0.6f), true);
		child.SetActive(false);
		fly.SetActive(false);
		// A 12-frame clip named boom, which tk2dSpriteAnimator.Play(string) also finds by name
		// when no library holds it. At the default 30 fps it lasts 12 / 30 = 0.4 s, so a play of
		// it is still running right after the tap.
		fly.GetComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = "boom", frameCount = 12 };
		GameObject master = Make("Master");
		LogoMasterControl control = master.AddComponent<LogoMasterControl>();
		control.gLeftMoster = left; control.gRightMoster = right; control.gChild = child; control.gFly = fly;
		master.AddComponent<LogoSpriteClicked>();
		// LevelName is the level that the LoadLevel message at the end of the test loads.
		Add<PlayScript>("Play").LevelName = "MainMenu";

		// After 3.5 s the left monster has one of three kinds and has moved from x -5 to -3.7. The
		// child has risen from y 1.17 to 2.85, and the fly shows a ufo sprite.
		Run(3.5f);
		string kind = left.GetComponent<tk2dSprite>().spriteName;
		Assert.Contains(kind, new[] { "bwbl_sprite_ghost", "bwbl_sprite_vampire", "bwbl_sprite_werewolf" });
		Assert.Equal(-3.7f, left.transform.position.x, 3);
		Assert.True(child.activeSelf);
		Assert.Equal(2.85f, child.transform.position.y, 3);
		Assert.True(fly.activeSelf);
		Assert.StartsWith("lzxxdnm_sprite_ufo_", fly.GetComponent<tk2dSprite>().spriteName);

		// Taps hit by position. The monster switches to its _die sprite, and the child to
		// xddg_anim_hit1 with its animator paused. The fly loses its collider while its animator
		// plays, then hides within 0.9 s.
		Tap(left.transform.position);
		Assert.Equal(kind + "_die", left.GetComponent<tk2dSprite>().spriteName);
		Tap(child.transform.position);
		Run(0.2f);
		Assert.Equal("xddg_anim_hit1", child.GetComponent<tk2dSprite>().spriteName);
		Assert.True(child.GetComponent<tk2dSpriteAnimator>().Paused);
		Tap(fly.transform.position);
		Assert.False(fly.GetComponent<BoxCollider>().enabled);
		Assert.True(fly.GetComponent<tk2dSpriteAnimator>().Playing);
		Run(0.9f);
		Assert.False(fly.activeSelf);

		string[] before = { left.GetComponent<tk2dSprite>().spriteName, right.GetComponent<tk2dSprite>().spriteName, child.GetComponent<tk2dSprite>().spriteName };
		// A tap at (0, -4.5) hits none of them, so no sprite changes and the child stays paused.
		Tap(new Vector3(0, -4.5f, 0));
		Assert.Equal(before, new[] { left.GetComponent<tk2dSprite>().spriteName, right.GetComponent<tk2dSprite>().spriteName, child.GetComponent<tk2dSprite>().spriteName });
		Assert.True(child.GetComponent<tk2dSpriteAnimator>().Paused);
		NoExceptions();

		Found("Play").SendMessage("LoadLevel");
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		NoExceptions();
	}

	// ---- main menu ----

	static GameObject Dialog<T>(string name) where T : Component
	{
		GameObject prefab = Host.Prefab(name);
		prefab.AddComponent<T>();
		return prefab;
	}

	/// <summary>The MainMenu scene: menu, its buttons' target, the back-key watcher, the logo whose tween shows the light.</summary>
	static MainMenu MenuScene()
	{
		// MainMenu and MainPageController share the root, and the Buttons object receives the menu
		// buttons' messages.
		GameObject root = Make("UIRoot");
		root.AddComponent<MainPageController>();
		MainMenu menu = root.AddComponent<MainMenu>();
		GameObject buttons = Make("Buttons");
		buttons.AddComponent<MainMenuLogic>();
		buttons.AddComponent<Global>();
		// loadPage starts transparent; GameStart later raises its alpha to 1.
		Add<UISprite>("loadPage").color = new Color(1, 1, 1, 0);
		menu.gSetPage = Host.Prefab("SetUIRoot");
		menu.gMainUIRoot = Host.Prefab("MainUIRoot");
		menu.gAbout = Dialog<AboutPage>("AboutPage");
		// The about page's board has its scale tween off, so the test can see ClosePage turn it
		// on.
		GameObject board = Make("Board", menu.gAbout.transform);
		board.AddComponent<TweenScale>().enabled = false;
		menu.gAbout.GetComponent<AboutPage>().gObjectPoint = board;
		menu.gFirstBuyDialog = Dialog<FirstBuyDialog>("FirstBuyDialog");
		menu.gNewHandDialog = Dialog<NewHandDialog>("NewHandDialog");
		// The new-hand dialog holds the first-buy prefab, which is how the first-buy offer appears
		// once new-hand closes.
		menu.gNewHandDialog.GetComponent<NewHandDialog>().gFirstBuyDialog = menu.gFirstBuyDialog;
		menu.gLogo = Inactive("Logo");
		TweenPosition rise = menu.gLogo.AddComponent<TweenPosition>();
		rise.duration = 0.3f;
		// The logo starts inactive. When its 0.3 s rise finishes, onFinished calls ShowLight,
		// which the test sees as Light becoming active.
		EventDelegate.Add(rise.onFinished, menu.ShowLight);
		menu.gLogo3 = Inactive("Logo3");
		menu.gLight = Inactive("Light");
		menu.gBgClip = new AudioClip("bg");
		return menu;
	}

	[Fact]
	public void MainMenuOpensPagesSharesQuitsAndStarts()
	{
		MenuScene();
		Run(2f);
		Assert.True(Found("Light").activeSelf);
		Assert.NotNull(Found("MainUIRoot(Clone)"));
		GameObject buttons = Found("Buttons");

		// GameSet opens the settings root with no new-hand dialog showing. AboutPage then replaces
		// it, ClosePage starts the board's scale tween, and the about page is gone 0.5 s later.
		buttons.SendMessage("GameSet");
		Host.Frame();
		Assert.NotNull(Found("SetUIRoot(Clone)"));
		Assert.Null(Found("NewHandDialog(Clone)"));
		buttons.SendMessage("AboutPage");
		GameObject about = Found("AboutPage(Clone)");
		about.SendMessage("ClosePage");
		Assert.True(about.transform.FindChild("Board").GetComponent<TweenScale>().enabled);
		Host.Frame();
		Assert.Null(Found("SetUIRoot(Clone)"));
		Run(0.5f);
		Assert.Null(Found("AboutPage(Clone)"));

		// MainShare saves share.png under Dir and passes its path to onShareImage on the current
		// activity, as recorded in AndroidJavaObject.calls.
		buttons.SendMessage("MainShare");
		Run(0.2f);
		string picture = Dir + "/share.png";
		Assert.True(File.Exists(picture));
		Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.onShareImage(" + picture + ")", AndroidJavaObject.calls);

		// Escape held for one frame requests quit, and so does GameExit; quitRequested is cleared
		// in between so each is seen on its own.
		Host.keys.Add(KeyCode.Escape);
		Host.Frame();
		Host.keys.Clear();
		Assert.True(Host.quitRequested);
		Host.quitRequested = false;
		buttons.SendMessage("GameExit");
		Assert.True(Host.quitRequested);

		UISprite loadPage = Found("loadPage").GetComponent<UISprite>();
		// GameStart makes loadPage opaque and loads StateChoose within a frame.
		buttons.SendMessage("GameStart");
		Host.Frame();
		Assert.Equal(1f, loadPage.color.a);
		Assert.Equal("StateChoose", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void OffersShowByThePrefsAndGetMoneySavesTheCoins()
	{
		MainMenu menu = MenuScene();
		Run(2f);
		// A first run shows only the new-hand offer, and closing it brings up the first-buy
		// dialog.
		GameObject newHand = Found("NewHandDialog(Clone)");
		Assert.Null(Found("FirstBuyDialog(Clone)"));
		newHand.SendMessage("CloseDialog");
		Host.Frame();
		Assert.Null(Found("NewHandDialog(Clone)"));
		Found("FirstBuyDialog(Clone)").SendMessage("CloseDialog");

		// GetMoney takes the amount as a string and sets both the billing coins and the saved
		// coins.
		menu.gameObject.SendMessage("GetMoney", "5");
		Assert.Equal(5, BillingEntity.Instance().GoldCoinNum);
		Assert.Equal(5, DbData.GetCoinNum());
		// On the next load the new-hand offer no longer shows but first-buy still does; a
		// FirstBuyDialog pref of 10 hides both.
		Load("MainMenu");
		MenuScene();
		Run(2f);
		Assert.Null(Found("NewHandDialog(Clone)"));
		Assert.NotNull(Found("FirstBuyDialog(Clone)"));

		PlayerPrefs.SetInt("FirstBuyDialog", 10);
		Load("MainMenu");
		MenuScene();
		Run(2f);
		Assert.Null(Found("NewHandDialog(Clone)"));
		Assert.Null(Found("FirstBuyDialog(Clone)"));
		NoExceptions();
	}

	// ---- stage map ----

	static GameObject Part(string name, Transform parent, bool active = true)
	{
		GameObject go = Make(name, parent);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Tweeners start disabled so a test can tell when the game turns them on.
	/// </summary>
	static void Tween<T>(GameObject go) where T : UITweener { go.AddComponent<T>().enabled = false; }

	/// <summary>The StateChoose scene: scroll view with two grids, the item prefab with its parts, the unlock dialog.</summary>
	static void MapScene()
	{
		Make("MainPageController").AddComponent<MainPageController>();
		Make("Back").AddComponent<MainMenuLogic>();
		GameObject view = Make("ScrollView");
		view.AddComponent<UIPanel>(); view.AddComponent<SpringPanel>(); view.AddComponent<UIScrollView>();
		Add<UIGrid>("StateGrid1", view.transform);
		Add<UIGrid>("StateGrid2", view.transform);
		// LoadPage exists so the test can see the map remove it, and 4S's tween is checked to
		// start.
		Make("LoadPage");
		Tween<TweenPosition>(Make("4S"));

		// The stage item prefab holds a hidden unlock Button and a hidden Lock whose padlock and
		// links animate. It also holds the number Label under Point, a Background, a HighGrade
		// sprite and a hidden small4s mark.
		GameObject item = Host.Prefab("StateItem");
		item.AddComponent<UISprite>();
		ItemClick click = item.AddComponent<ItemClick>();
		click.gUnLockDialog = Dialog<UnLockDialog>("UnLockDialog");
		click.gUnLockClip = new AudioClip("unlock");
		item.AddComponent<UIDragScrollView>();
		Part("Button", item.transform, false).AddComponent<ItemUnlockClick>();
		Transform locks = Part("Lock", item.transform, false).transform;
		GameObject padlock = Part("lock", locks);
		Tween<TweenRotation>(padlock); Tween<TweenPosition>(padlock);
		Tween<TweenPosition>(Part("LeftLink", locks));
		Tween<TweenPosition>(Part("RightLink", locks));
		Add<UILabel>("Label", Part("Point", item.transform).transform);
		Part("Background", item.transform).AddComponent<UISprite>();
		GameObject grade = Part("HighGrade", item.transform);
		grade.AddComponent<UISprite>(); Tween<TweenPosition>(grade);
		Part("small4s", item.transform, false);

		GameObject map = Make("StateMap");
		MainStateItem state = map.AddComponent<MainStateItem>();
		state.gGrid1 = Found("StateGrid1"); state.gGrid2 = Found("StateGrid2"); state.gStateItem = item;
		GameObject music = Host.Prefab("SoundBg");
		music.tag = "mainbg";
		map.AddComponent<StateLogc>().gSoundBg = music;
		Run(1.5f);
	}

	static bool Shown(string item, string part) { return Found(item).transform.FindChild(part).gameObject.activeSelf; }

	[Fact]
	public void StageMapDrawsTwelveStagesAndATapOnAnOpenOneGoesOn()
	{
		// EvaluateValues(5) is the A threshold, since the stage page lists k = 1..6 as E..S; so
		// stage 1 shows sprite_state_a.
		DbData.SaveToDB(1, SceneMzbxs.EvaluateValues(5), 0, 5);
		MapScene();
		// Twelve items, six per grid, named Scene1 to Scene12. Stage 1 is open with its grade,
		// stage 2 is locked with an unlock button, stage 3 is locked without one, and of stages 7
		// and 8 only 7 has small4s.
		Assert.Equal(6, Found("StateGrid1").transform.childCount);
		Assert.Equal(6, Found("StateGrid2").transform.childCount);
		Assert.Null(Found("LoadPage"));
		Assert.True(Found("4S").GetComponent<TweenPosition>().enabled);
		Assert.NotNull(Found("SoundBg(Clone)"));
		Assert.Equal("7", Found("Scene7").transform.FindChild("Point").FindChild("Label").GetComponent<UILabel>().text);
		Assert.Equal(new[] { false, false, true }, new[] { Shown("Scene1", "Lock"), Shown("Scene1", "Button"), Shown("Scene1", "HighGrade") });
		Assert.Equal("sprite_state_a", Found("Scene1").transform.FindChild("HighGrade").GetComponent<UISprite>().spriteName);
		Assert.Equal(new[] { true, true, false }, new[] { Shown("Scene2", "Lock"), Shown("Scene2", "Button"), Shown("Scene2", "HighGrade") });
		Assert.Equal(new[] { true, false, false }, new[] { Shown("Scene3", "Lock"), Shown("Scene3", "Button"), Shown("Scene3", "HighGrade") });
		Assert.True(Shown("Scene7", "small4s"));
		Assert.False(Shown("Scene8", "small4s"));
		for (int i = 1; i <= 12; i++)
			Assert.Equal("sprite_state_" + i.ToString("00"), Found("Scene" + i).transform.FindChild("Background").GetComponent<UISprite>().spriteName);

		// Taps on locked stages load nothing and leave CurScene null. Stage 1 loads Play and sets
		// CurScene to stage 1 and Loading.gState to 1.
		Found("Scene3").SendMessage("OnClick");
		Found("Scene2").SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("", Application.loadedLevelName);
		Assert.Null(SceneGlobal.CurScene);

		Found("Scene1").SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("Play", Application.loadedLevelName);
		Assert.Equal(1, SceneGlobal.CurScene.Index);
		Assert.Equal(1, Loading.gState);
		NoExceptions();
	}

	[Fact]
	public void UnlockingABuyStageTakesTwentyCoinsOrNothing()
	{
		// With 25 coins the first unlock takes 20 at once and starts the padlock's rotation. 1.1 s
		// later the dialog closes, Scene2's Button is removed, stage 2 is saved as open, and stage
		// 3 gains its button.
		DbData.ChangeCoinNum(25);
		MapScene();
		Found("Scene2").transform.FindChild("Button").gameObject.SendMessage("OnClick");
		Found("UnLockDialog(Clone)").SendMessage("OnConfirm");
		Assert.Equal(5, BillingEntity.Instance().GoldCoinNum);
		Assert.True(Found("Scene2").transform.FindChild("Lock").FindChild("lock").GetComponent<TweenRotation>().enabled);
		Run(1.1f);
		Assert.Null(Found("UnLockDialog(Clone)"));
		Assert.Null(Found("Scene2").transform.FindChild("Button"));
		Assert.True(Shown("Scene3", "Button"));
		Assert.Equal(5, DbData.GetCoinNum());
		Assert.Equal(new[] { "open", "buy" }, new[] { DbData.GetDbType(2), DbData.GetDbType(3) });

		// With 5 coins left the confirm changes nothing: coins stay 5 and stage 3 stays buy and
		// locked, yet the dialog still closes.
		Found("Scene3").transform.FindChild("Button").gameObject.SendMessage("OnClick");
		Found("UnLockDialog(Clone)").SendMessage("OnConfirm");
		Run(1.1f);
		Assert.Null(Found("UnLockDialog(Clone)"));
		Assert.Equal(5, BillingEntity.Instance().GoldCoinNum);
		Assert.Equal(5, DbData.GetCoinNum());
		Assert.Equal("buy", DbData.GetDbType(3));
		Assert.True(Shown("Scene3", "Lock"));

		// The controller's cancel belongs to the last item to start, and still closes Scene3's dialog.
		Found("Scene3").transform.FindChild("Button").gameObject.SendMessage("OnClick");
		MainPageController.Instance().OnItemUnlockCancle();
		Host.Frame();
		Assert.Null(Found("UnLockDialog(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void BackFromTheMapAndTheStagePageLoadsMainMenu()
	{
		MapScene();
		Found("Back").SendMessage("StateBack2MainPage");
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		NoExceptions();

		// CurScene is set to stage 1 so PlayLogic has a scene to show before Back2StatePage.
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(0);
		StagePage();
		Host.Frame();
		Found("Back").SendMessage("Back2StatePage");
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Back2MainLogic then calls OnStateStart, which nothing takes: the game's own throw.
		Assert.Equal(1, Host.exceptionCount);
	}

	// ---- stage page ----

	static PlayLogic StagePage()
	{
		// The stage page: PlayLogic's snapshot, tips sprite, six grade labels and slider, plus the
		// back logic and a PlayButton.
		Make("MainPageController").AddComponent<MainPageController>();
		Make("Back").AddComponent<MainMenuLogic>();
		GameObject page = Make("PlayPage");
		PlayLogic logic = page.AddComponent<PlayLogic>();
		page.AddComponent<PlayIntroductionLogic>();
		page.AddComponent<Back2MainLogic>();
		logic.gSnap = Add<UISprite>("Snap").gameObject;
		logic.gTips = Add<UISprite>("Tips").gameObject;
		logic.gLabelS = Add<UILabel>("S"); logic.gLabelA = Add<UILabel>("A"); logic.gLabelB = Add<UILabel>("B");
		logic.gLabelC = Add<UILabel>("C"); logic.gLabelD = Add<UILabel>("D"); logic.gLabelE = Add<UILabel>("E");
		logic.gUISlider = Add<UISlider>("Slider");
		Add<OnPlayClicked>("PlayButton");
		return logic;
	}

	[Fact]
	public void StagePageShowsTheStageAndPlayGoesOnToIt()
	{
		// Stage 3 is saved at its C threshold (k = 3), and GetSceneByIndex takes the stage number
		// minus one.
		DbData.SaveToDB(3, SceneXddg.EvaluateValues(3), 0, 3);
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(2);
		Loading.gState = 3;
		PlayLogic page = StagePage();
		Host.Frame();
		// The snap and tips sprites follow the stage number, and the labels E to S show
		// EvaluateValues(1..6). A C score puts the slider at 0.5, and returnState records 3.
		Assert.Equal("sprite_state_03", page.gSnap.GetComponent<UISprite>().spriteName);
		Assert.Equal("sprite_play_stage3", page.gTips.GetComponent<UISprite>().spriteName);
		UILabel[] labels = { page.gLabelE, page.gLabelD, page.gLabelC, page.gLabelB, page.gLabelA, page.gLabelS };
		for (int k = 1; k <= 6; k++) Assert.Equal("" + SceneXddg.EvaluateValues(k), labels[k - 1].text);
		Assert.Equal(0.5f, page.gUISlider.value, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("returnState"));

		// Play loads Prompt; a Loading component there, with gState 3, then loads Scene3 within
		// 0.1 s.
		Found("PlayButton").SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("Prompt", Application.loadedLevelName);
		Add<Loading>("Loading");
		Run(0.1f);
		Assert.Equal("Scene3", Application.loadedLevelName);
		NoExceptions();
	}

	// ---- in-game menu and pause ----

	static void GameScene()
	{
		GameObject hub = Make("Menu");
		hub.AddComponent<MenuButtonDispatcher>();
		hub.AddComponent<MenuButtonLogic>();
		Add<MenuButtonRestart>("Restart");
		Add<MenuButtonReturn>("Return");
		Add<MenuButtonLogo>("LogoButton");
		Host.Frame();
	}

	[Fact]
	public void InGameMenuRestartsReturnsAndGoesToTheLogo()
	{
		// With 3 coins, Restart takes one at once and reloads Scene3 (CurScene is stage 3) after
		// 1.1 s. Return loads StateChoose and LogoButton loads Logo, each with a fresh set of menu
		// objects.
		DbData.ChangeCoinNum(3);
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(2);
		GameScene();
		Found("Restart").SendMessage("OnClick");
		Assert.Equal(2, DbData.GetCoinNum());
		Run(1.1f);
		Assert.Equal("Scene3", Application.loadedLevelName);

		GameScene();
		Found("Return").SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("StateChoose", Application.loadedLevelName);

		GameScene();
		Found("LogoButton").SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("Logo", Application.loadedLevelName);
		NoExceptions();
	}

	static void PauseScene()
	{
		GameScene();
		MakeCamera();
		GameObject button = Make("PauseButton");
		button.AddComponent<UIButton>();
		PauseOnClick pause = button.AddComponent<PauseOnClick>();
		// The pause page's board starts with its scale tween off; CoinDecide is the prefab shown
		// when a restart is paid for.
		pause.gPausePage = Dialog<PausePage>("PausePage");
		GameObject board = Make("Board", pause.gPausePage.transform);
		board.AddComponent<TweenScale>().enabled = false;
		PausePage page = pause.gPausePage.GetComponent<PausePage>();
		page.gObjectPoint = board;
		page.gCoinDecide1 = Host.Prefab("CoinDecide");
		page.buttonClip = new AudioClip("button");
		button.SendMessage("OnPauseClicked");
		Run(0.1f);
	}

	/// <summary>
	/// World points of the pause page's three buttons, tapped through the main camera.
	/// </summary>
	static readonly Vector3 Again = new Vector3(-2f, -2.3f, 0), Home = new Vector3(0, -2.3f, 0), Continue = new Vector3(2f, -2.3f, 0);

	[Fact]
	public void PauseStopsTimeAndItsPageContinuesRestartsForACoinOrGoesHome()
	{
		// With 1 coin, Pause sets timeScale to 0 and disables the pause button. Continue restores
		// timeScale 1, starts the board's scale tween and re-enables the button, and the page is
		// gone 0.3 s later.
		DbData.ChangeCoinNum(1);
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(2);
		PauseScene();
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Found("PauseButton").GetComponent<UIButton>().enabled);
		GameObject page = Found("PausePage(Clone)");
		Tap(Continue);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(page.transform.FindChild("Board").GetComponent<TweenScale>().enabled);
		Assert.True(Found("PauseButton").GetComponent<UIButton>().enabled);
		Run(0.3f);
		Assert.Null(Found("PausePage(Clone)"));

		Found("PauseButton").SendMessage("OnPauseClicked");
		Run(0.1f);
		// Again spends the one coin, shows CoinDecide and reloads Scene3 after 1.3 s.
		Tap(Again);
		Assert.Equal(0, DbData.GetCoinNum());
		Assert.NotNull(Found("CoinDecide(Clone)"));
		Run(1.3f);
		Assert.Equal("Scene3", Application.loadedLevelName);
		NoExceptions();

		PauseScene();
		// With no coins Again shows UnEnoughCoinDialog, closes the page and re-enables the pause
		// button without leaving Scene3.
		Tap(Again);
		Host.Frame();
		Assert.NotNull(Found("UnEnoughCoinDialog(Clone)"));
		Assert.Null(Found("PausePage(Clone)"));
		Assert.True(Found("PauseButton").GetComponent<UIButton>().enabled);
		Assert.Equal("Scene3", Application.loadedLevelName);

		Load("Scene3");
		PauseScene();
		// Home sets timeScale back to 1 and loads StateChoose.
		Tap(Home);
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("StateChoose", Application.loadedLevelName);
		NoExceptions();
	}
}

/*
 * Drives the screens after a stage (Grade, rank, failed and fail tips), the store, coin rewards,
 * stage unlocking and the audio manager by building each scene's objects by hand and running
 * frames. Played leaves the state a stage's logic leaves before Grade loads, and GradeScene,
 * DialogPrefab and Menu wire the objects those screens use. Sound is checked on the AudioManager's
 * sources: 0 and 1 carry the two music tracks, 2 the effects the screens play, and 3 the PlaySFX2
 * effects.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Results, store and coins, audio.</summary>
public class ResultStoreAudioTests : PlayTest
{
	/// <summary>
	/// The sprite name of a lit star; an unlit star keeps an empty name.
	/// </summary>
	const string Bright = "sprite_evaluate_bright";

	static T Add<T>(string name, Transform parent = null) where T : Component { return Make(name, parent).AddComponent<T>(); }

	static string Sprite(GameObject go) { return go.GetComponent<UISprite>().spriteName; }

	static AudioSource[] Sources() { return AudioManager.Instance.GetComponents<AudioSource>(); }

	/// <summary>What a stage's logic leaves behind before it loads Grade: the current stage, its score, PlayScene.</summary>
	static SceneEntity Played(int index, int score)
	{
		// GetSceneByIndex counts from 0 and PlayScene takes the stage number from 1, hence index -
		// 1.
		SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(index - 1);
		SceneGlobal.CurScene.OwnScore = score;
		// PlayScene gets the grade this stage's own EvaluateGrade gives for the score, so coins,
		// the S count and unlocking follow as after a real play.
		StoreLogic.PlayScene(index, score, SceneGlobal.CurScene.EvaluateGrade(score));
		return SceneGlobal.CurScene;
	}

	/// <summary>The Grade scene: bar, grade sprite, hidden S animation, fireworks, background and badge, seven stars.</summary>
	static GameGrade GradeScene()
	{
		GameGrade g = Add<GameGrade>("GameGrade");
		g.gUISlider = Add<UISlider>("Bar");
		g.gGradeS = Add<UISprite>("Grade").gameObject;
		g.gAninS = Make("AnimS");
		g.gLihua = Make("Lihua");
		g.gNewRecode = Make("NewRecord");
		g.gBgS = Add<tk2dSprite>("BgS");
		// The S animation, fireworks, S background and new record badge start inactive, so the
		// tests can check which of them a grade turns on.
		foreach (GameObject go in new[] { g.gAninS, g.gLihua, g.gNewRecode, g.gBgS.gameObject }) go.SetActive(false);
		g.gMusicBg = Host.Prefab("MusicBg");
		g.gSAudio = new AudioClip("s");
		g.gOtherAudio = new AudioClip("other");
		// Seven stars: the tests expect four lit for a C and one for an F.
		g.gSprite = Enumerable.Range(0, 7).Select(k => Add<UISprite>("Star" + k).gameObject).ToArray();
		return g;
	}

	static GameObject DialogPrefab(string name)
	{
		GameObject dialog = Host.Prefab(name);
		// A plain host prefab given the dialog script; its clone is found by the prefab name plus
		// (Clone).
		dialog.AddComponent<UnEnoughCoinDialog>();
		return dialog;
	}

	/// <summary>The replay buttons restart through MenuButtonDispatcher, which MenuButtonLogic answers.</summary>
	static void Menu()
	{
		Add<MenuButtonDispatcher>("MenuButtonDispatcher");
		Add<MenuButtonLogic>("MenuButtonLogic");
	}

	// ---- results ----

	[Fact]
	public void ACFillsBarAndStarsThenTheRankScreenShowsTheScoresAndStage()
	{
		// 60 points on stage 1 grades C; the best of 75 is set after PlayScene has run, so the
		// rank screen shows it beside the 60.
		SceneEntity scene = Played(1, 60);
		scene.HighScore = 75;
		GameGrade g = GradeScene();
		// The two waits bracket the switch: Grade is still showing at 3.8 s, and RankScene is
		// loaded 0.3 s later.
		Run(3.8f);
		// Four of seven stars puts the bar at 4/7, compared to two decimal places.
		Assert.Equal(4f / 7f, g.gUISlider.value, 2);
		Assert.Equal("sprite_evaluate_c", Sprite(g.gGradeS));
		Assert.Equal(new[] { Bright, Bright, Bright, Bright, "", "", "" }, g.gSprite.Select(Sprite));
		Assert.False(g.gAninS.activeSelf);
		Assert.Equal(new[] { "other" }, Sources()[2].played.Select(c => c.name));
		Assert.Equal("", Application.loadedLevelName);
		Run(0.3f);
		Assert.Equal("RankScene", Application.loadedLevelName);

		// RankLogic shows the rank screen as a clone of this prefab, so the labels are read from
		// Rank(Clone) and not from the prefab.
		GameObject rank = Host.Prefab("Rank");
		ZkRank zk = rank.AddComponent<ZkRank>();
		zk.gHighScoreLabel = Add<UILabel>("High", rank.transform);
		zk.gOwnScoreLabel = Add<UILabel>("Own", rank.transform);
		zk.gSprite = Add<UISprite>("Stage", rank.transform);
		Menu();
		Add<RankLogic>("RankLogic").gRank = rank;
		Run(0.1f);
		ZkRank shown = GameObject.Find("Rank(Clone)").GetComponent<ZkRank>();
		Assert.Equal("75", shown.gHighScoreLabel.text);
		Assert.Equal("60", shown.gOwnScoreLabel.text);
		Assert.Equal("sprite_state_01", shown.gSprite.spriteName);
		NoExceptions();
	}

	[Fact]
	public void AnSShowsTheWonCoinsAndGoesToRankAnFGoesToFailed()
	{
		// The five-coin dialog is placed at the resource path whose clone the S result is expected
		// to show.
		Host.resources["Prefab/Dialog/Coin5"] = Host.Prefab("Coin5");
		// 90 points on stage 1 is an S and, as the first S on the fresh database, wins five coins.
		Played(1, 90);
		GameGrade g = GradeScene();
		// For an S the plain grade sprite is hidden in favour of the S animation, fireworks and
		// background, the S clip plays instead of the other one, and RankScene is loaded within 5
		// s more.
		Run(3.6f);
		Assert.Equal("sprite_evaluate_s", Sprite(g.gGradeS));
		Assert.True(g.gAninS.activeSelf && g.gLihua.activeSelf && g.gBgS.gameObject.activeSelf);
		Assert.False(g.gGradeS.activeSelf);
		Assert.NotNull(GameObject.Find("Coin5(Clone)"));
		Assert.Equal(new[] { "s" }, Sources()[2].played.Select(c => c.name));
		Run(5f);
		Assert.Equal("RankScene", Application.loadedLevelName);

		// A second play of the stage scoring 0 grades F: one star, no effect clip, and Failed is
		// loaded by 2.7 s.
		Played(1, 0);
		g = GradeScene();
		Run(2.4f);
		Assert.Equal("RankScene", Application.loadedLevelName);
		Assert.Equal("sprite_evaluate_f", Sprite(g.gGradeS));
		Assert.Equal(new[] { Bright, "", "", "", "", "", "" }, g.gSprite.Select(Sprite));
		Assert.Empty(Sources()[2].played);
		Run(0.3f);
		Assert.Equal("Failed", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void TheFailedScreenShowsGoalAndScoreAndWithNoCoinOffersCoinsInsteadOfAReplay()
	{
		// Stage 3 scoring 12 against a goal shown as 30, with no coins in the database:
		// FailedLogic is expected to show its coin dialog at once and set RestartInGame.isStore.
		Played(3, 12);
		Host.resources["Prefab/Dialog/UnEnoughCoinDialog"] = DialogPrefab("UnEnoughCoinDialog");
		Menu();
		// FailedLogic hands the scores over in its Start, so it starts before the panel that shows them.
		FailedLogic logic = Add<FailedLogic>("FailedLogic");
		ZkMainFailedScore failed = Add<ZkMainFailedScore>("FailedAnim");
		failed.gGetScoreText = Add<UILabel>("Score");
		failed.gGoalScoreText = Add<UILabel>("Goal");
		failed.gScoreFailedClip = new AudioClip("failed");
		logic.gFailedAnim = failed.gameObject;
		// The dialog shown at start and the one loaded from resources on a replay are separate
		// prefabs, which tells the two apart.
		logic.gUnEnoughCoinDialog = DialogPrefab("CoinDialog");
		Run(0.6f);
		Assert.Equal("12", failed.gGetScoreText.text);
		Assert.Equal("30", failed.gGoalScoreText.text);
		Assert.NotNull(GameObject.Find("CoinDialog(Clone)"));
		Assert.True(RestartInGame.isStore);

		// A replay asked for with zero coins brings the resource dialog instead, takes no coin and
		// loads no level.
		failed.gameObject.SendMessage("FailRestart");
		Run(1.2f);
		Assert.NotNull(GameObject.Find("UnEnoughCoinDialog(Clone)"));
		Assert.Equal(0, DbData.GetCoinNum());
		Assert.Equal("", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void TheFailTipsScreenShowsTheStageAndAReplayTakesOneCoinAndRestarts()
	{
		Played(3, 12);
		// GetMoney with "2" credits two coins, so the replay can take one and leave one.
		Host.Prefab("Store").AddComponent<StoreLogic>().GetMoney("2");
		Menu();
		GameObject tips = Host.Prefab("FailTips");
		tips.AddComponent<StateFailedTips>().sprite = Add<UISprite>("Picture", tips.transform);
		FailTipsLogic logic = Add<FailTipsLogic>("FailTipsLogic");
		logic.gFailTips = tips;
		logic.gMusicBg = Host.Prefab("MusicBg");
		logic.gUnEnoughCoinDialog = DialogPrefab("CoinDialog");
		Run(0.6f);
		GameObject shown = GameObject.Find("FailTips(Clone)");
		// The tips picture is named after the stage, sprite_lose_scene3 here; with coins in hand
		// no coin dialog appears.
		Assert.Equal("sprite_lose_scene3", shown.GetComponent<StateFailedTips>().sprite.spriteName);
		Assert.Null(GameObject.Find("CoinDialog(Clone)"));

		// The coin is taken on the tap itself, before any frame runs, and a CoinFailTips clone
		// appears; Scene3 loads within 1.1 s.
		shown.SendMessage("FailTipRestart");
		Assert.Equal(1, DbData.GetCoinNum());
		Assert.NotNull(GameObject.Find("CoinFailTips(Clone)"));
		Run(1.1f);
		Assert.Equal("Scene3", Application.loadedLevelName);
		NoExceptions();
	}

	// ---- store and coins ----

	[Fact]
	public void AStorePackTapReachesBillingAndOnlyGetMoneyCreditsCoins()
	{
		// The pack button's object is named 6, and its tap is expected to call onBuyCoin(6) on the
		// current Android activity and do nothing more.
		Add<StoreDispatcher>("StoreDispatcher");
		StoreLogic store = Add<StoreLogic>("Store");
		GameObject pack = Add<OnBuyButton>("6").gameObject;
		GameObject removeAd = Add<OnRemoveAddButton>("Button1Month").gameObject;
		UILabel coins = Add<UILabel>("Coins");
		coins.gameObject.AddComponent<OnStoreCoins>();
		Run(0.1f);
		pack.SendMessage("OnClick");
		removeAd.SendMessage("UnlockConfirm", "Button1Month");
		Run(0.1f);
		// Only the pack's call is recorded, the remove-ad confirm adds none, and neither tap
		// changes the balance or the label.
		Assert.Equal(new[] { "com.unity3d.player.UnityPlayer.currentActivity.onBuyCoin(6)" }, AndroidJavaObject.calls);
		Assert.Equal("0", coins.text);
		Assert.Equal(0, DbData.GetCoinNum());

		// GetMoney with "6" raises the stored balance, and the OnStoreCoins label shows it after a
		// frame.
		store.gameObject.SendMessage("GetMoney", "6");
		Run(0.1f);
		Assert.Equal("6", coins.text);
		Assert.Equal(6, DbData.GetCoinNum());
		NoExceptions();
	}

	[Fact]
	public void OnlyAFirstSWinsFiveCoinsAndCountsAnS()
	{
		// Grade 6 is an S: a first S on stage 1 adds 5 coins, counts 1 in the SNum preference and
		// leaves 5 in GameGrade.coinNum for the Grade screen.
		StoreLogic.PlayScene(1, 90, 6);
		Assert.Equal(5, DbData.GetCoinNum());
		Assert.Equal(1, PlayerPrefs.GetInt("SNum"));
		Assert.Equal(5, GameGrade.coinNum);

		// Once stage 1's saved record already holds grade 6, another S adds no coins, keeps SNum
		// at 1 and leaves coinNum at the 0 it was reset to.
		DbData.SaveToDB(1, 90, 90, 6);
		GameGrade.coinNum = 0;
		StoreLogic.PlayScene(1, 95, 6);
		Assert.Equal(5, DbData.GetCoinNum());
		Assert.Equal(1, PlayerPrefs.GetInt("SNum"));
		Assert.Equal(0, GameGrade.coinNum);
		NoExceptions();
	}

	[Fact]
	public void ADOrBetterOpensTheNextBuyStageAndFromStageSixOnlyWithFiveS()
	{
		// Grade 1 (45 points) leaves stage 2 on buy; grade 2 (50 points) opens it and makes stage
		// 3 buyable.
		StoreLogic.PlayScene(1, 45, 1);
		Assert.Equal("buy", DbData.GetDbType(2));
		StoreLogic.PlayScene(1, 50, 2);
		Assert.Equal("open", DbData.GetDbType(2));
		Assert.Equal("buy", DbData.GetDbType(3));

		// Stage 6 and 7 as a coin unlock leaves them; stage 7 then needs five S.
		DbData.SetDbType(6, "open");
		DbData.SetDbType(7, "buy");
		// Before SNum is set to five, a grade 2 on stage 6 leaves stage 7 on buy.
		StoreLogic.PlayScene(6, 10, 2);
		Assert.Equal("buy", DbData.GetDbType(7));
		PlayerPrefs.SetInt("SNum", 5);
		// With SNum at 5, a grade 2 on stage 3 opens stage 7, which stood at buy, and makes 8
		// buyable while stage 4 stays locked, so the stage opened is the one on buy and not the
		// one after the stage played.
		StoreLogic.PlayScene(3, 30, 2);
		Assert.Equal("open", DbData.GetDbType(7));
		Assert.Equal("buy", DbData.GetDbType(8));
		Assert.Equal("lock", DbData.GetDbType(4));
		StoreLogic.PlayScene(7, 200, 2);
		Assert.Equal("open", DbData.GetDbType(8));
		Assert.Equal("buy", DbData.GetDbType(9));

		// A grade 2 on the last stage leaves its own type at lock.
		StoreLogic.PlayScene(12, 400, 2);
		Assert.Equal("lock", DbData.GetDbType(12));
		NoExceptions();
	}

	// ---- audio ----

	[Fact]
	public void MusicAndEffectsRunOnTheirOwnSourcesStopResumeAndStaySilentWhenOff()
	{
		// bg plays once and bg2 loops at pitch 1.5, each on its own music source, FailedOut's clip
		// goes to source 2, and PlaySFX2 goes to source 3.
		AudioClip bg = new AudioClip("bg"), bg2 = new AudioClip("bg2"), fx2 = new AudioClip("fx2");
		AudioManager audio = AudioManager.Instance;
		audio.PlayBGM(bg, false);
		audio.PlayBGM2(bg2, true, 1.5f);
		audio.PlaySFX2(fx2);
		Add<FailedOut>("FailedOut").gOutClip = new AudioClip("out");
		Run(0.1f);
		AudioSource[] s = Sources();
		Assert.True(s[0].isPlaying && s[0].clip == bg && !s[0].loop);
		Assert.True(s[1].isPlaying && s[1].clip == bg2 && s[1].loop && s[1].pitch == 1.5f);
		Assert.Equal(new[] { "out" }, s[2].played.Select(c => c.name));
		Assert.Equal(new[] { fx2 }, s[3].played);

		// StopMusic silences every source, PlayMusic resumes both tracks with their clips, and
		// StopBGM stops the two music sources.
		audio.StopMusic();
		Assert.DoesNotContain(s, a => a.isPlaying);
		audio.PlayMusic();
		Assert.True(s[0].isPlaying && s[0].clip == bg && s[1].isPlaying && s[1].clip == bg2);
		audio.StopBGM();
		Assert.False(s[0].isPlaying || s[1].isPlaying);

		// With the Audio preference at 0 no source records a new clip, so the total number of
		// played clips must stay the same.
		int played = s.Sum(a => a.played.Count);
		PlayerPrefs.SetInt("Audio", 0);
		Add<FailedOut>("FailedOut2").gOutClip = new AudioClip("out2");
		Run(0.1f);
		Assert.Equal(played, s.Sum(a => a.played.Count));
		NoExceptions();
	}
}

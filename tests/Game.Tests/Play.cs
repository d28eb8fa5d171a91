// Test helpers: each test plays Unity's part from a fresh engine (Host.Reset) and a fresh copy of
// the bundled database in a folder of its own, which is the phone's persistentDataPath.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayTest : IDisposable
{
	protected static readonly string Repo = FindRepo();
	protected static readonly string BundledDb = Path.Combine(Repo, "src", "Plugins", "Android", "assets", "BRITETRA.db");
	protected readonly string Dir = Path.Combine(Path.GetTempPath(), "britetra-test-" + Guid.NewGuid().ToString("N"));

	protected PlayTest()
	{
		Host.Reset();
		Directory.CreateDirectory(Dir);
		Host.persistentDataPath = Dir;
		Host.dataPath = Path.Combine(Repo, "src", "Plugins", "Android");
		Host.platform = RuntimePlatform.Android;
		File.Copy(BundledDb, Path.Combine(Dir, "BRITETRA.db"));
		DbData.appDBPath = Path.Combine(Dir, "BRITETRA.db");
		typeof(SceneGlobal).GetField("SceneList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		SceneGlobal.CurScene = null;
		// A fresh start of the game process: the coin balance is read anew, no popup or record is pending.
		typeof(BillingEntity).GetField("gInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameGrade.coinNum = 0;
		GameGrade.isNewRecode = false;
		RestartInGame.isStore = false;
	}

	public void Dispose()
	{
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}

	private static string FindRepo()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "src", "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	/// <summary>A scene object with the given scripts, as the scene file would hold it.</summary>
	protected static GameObject Make(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	/// <summary>Runs frames for the given seconds of game time.</summary>
	protected static void Run(float seconds) { Host.Run(seconds); }

	protected static void NoExceptions() { Assert.Equal(0, Host.exceptionCount); }
}

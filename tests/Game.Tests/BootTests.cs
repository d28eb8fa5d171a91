/*
 * Boots the game through DbData and checks where its database ends up and that the Logo level
 * follows. In the editor it reads the bundled file under the data path. In the other two tests a
 * missing copy is made in Dir, and a second boot keeps that copy, so a coin count written after
 * the first boot is read back.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Boot and the bundled database.</summary>
public class BootTests : PlayTest
{
	[Fact]
	public void EditorUsesTheBundledDatabaseThenLoadsLogo()
	{
		Host.platform = RuntimePlatform.WindowsEditor;
		Host.dataPath = Path.Combine(Repo, "src");
		new GameObject("DbData").AddComponent<DbData>();
		Run(0.2f);
		Assert.Equal(Path.Combine(Repo, "src") + "/Plugins/Android/assets/BRITETRA.db", DbData.appDBPath);
		Assert.Equal("Logo", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void AndroidCopiesTheDatabaseOnceAndKeepsItOnTheNextStart()
	{
		File.Delete(Path.Combine(Dir, "BRITETRA.db"));
		new GameObject("DbData").AddComponent<DbData>();
		Run(0.2f);
		Assert.Equal(Dir + "/BRITETRA.db", DbData.appDBPath);
		Assert.Equal(File.ReadAllBytes(BundledDb), File.ReadAllBytes(DbData.appDBPath));
		Assert.Equal("Logo", Application.loadedLevelName);
		DbData.ChangeCoinNum(7);

		// Host.Reset starts a second boot, so the platform and paths are set again; the 7 read
		// below can only come from the copy the first boot made.
		Host.Reset();
		Host.platform = RuntimePlatform.Android;
		Host.dataPath = Path.Combine(Repo, "src", "Plugins", "Android");
		Host.persistentDataPath = Dir;
		new GameObject("DbData").AddComponent<DbData>();
		new GameObject("DbCreate").AddComponent<DbCreate>();
		Run(0.2f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Assert.Equal(7, DbData.GetCoinNum());
		NoExceptions();
	}

	[Fact]
	public void DbCreateCopiesTheDatabaseWhenMissing()
	{
		File.Delete(Path.Combine(Dir, "BRITETRA.db"));
		new GameObject("DbCreate").AddComponent<DbCreate>();
		Run(0.1f);
		Assert.Equal(File.ReadAllBytes(BundledDb), File.ReadAllBytes(Path.Combine(Dir, "BRITETRA.db")));
		NoExceptions();
	}
}

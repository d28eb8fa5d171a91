// The start: plays the host's part for the game's first scene as the phone would run it.
// Platform Android; dataPath is the package (src/Plugins/Android, whose assets/ Unity packs into
// the apk); persistentDataPath is a folder outside the repo (first argument, or a temp folder).
// It makes the first scene's object with DbData, runs frames until the game asks for level Logo,
// prints what the game logged and the level loaded, and ends. A second run keeps the copied
// database.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string repo = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(repo, "src", "Game.csproj"))) repo = Path.GetDirectoryName(repo);
		string persistent = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "britetra-example");
		Directory.CreateDirectory(persistent);

		Host.Reset();
		Host.platform = RuntimePlatform.Android;
		Host.dataPath = Path.Combine(repo, "src", "Plugins", "Android");
		Host.persistentDataPath = persistent;

		new GameObject("DbData").AddComponent<DbData>();
		for (int frame = 0; frame < 100 && Application.loadedLevelName != "Logo"; frame++) Host.Frame();

		Console.WriteLine("database: " + DbData.appDBPath);
		Console.WriteLine("level: " + Application.loadedLevelName);
		return Application.loadedLevelName == "Logo" && Host.exceptionCount == 0 ? 0 : 1;
	}
}

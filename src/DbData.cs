/*
 * Keeps the game's SQLite database file in place, and reads and writes single columns of its Scene
 * and Store tables through DbAccess. Start runs when the component's scene begins. It picks the
 * file path for the editor or for Android, copies the packaged database out of the APK on the
 * first Android run, and only after that loads the Logo level. Every static accessor builds a
 * fresh "URI=file:" connection from the shared appDBPath, runs one query and closes the connection
 * before returning, so Start must have set the path first. Scene rows are addressed by sceneIndex,
 * and Store is read and written through its row whose id is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Data;
using Mono.Data.Sqlite;
using System.IO;

public class DbData : MonoBehaviour
{

		/// <summary>
		/// Grade letters ordered from lowest to highest: SaveToDB maps grade 0 to "F" and grade 6
		/// to "S". Any index outside 0 to 6 throws IndexOutOfRangeException.
		/// </summary>
		public static string[] DbGrade = new string[] {"F","E","D","C","B","A","S"};

		/// <summary>
		/// Holds the Logo level load started by LoadLogo, so the coroutine can yield on it.
		/// </summary>
		private AsyncOperation async;
		/// <summary>
		/// Full file path to the database, shared by every static accessor. It stays null until
		/// Start runs on one of the three platforms it checks.
		/// </summary>
		public static string appDBPath = null;
		
		IEnumerator LoadLogo()
		{
				async = Application.LoadLevelAsync ("Logo");
		
				// Yielding on the operation suspends the coroutine until the level has finished
				// loading.
				yield return async;
		}

		IEnumerator Start ()
		{	
			// In the editor the database is opened directly from the project's Android assets
			// folder, so writes made while testing change that file.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
						appDBPath = Application.dataPath + "/Plugins/Android/assets/BRITETRA.db";
			}
			if (Application.platform == RuntimePlatform.OSXEditor) {
			appDBPath = Application.dataPath + "/Plugins/Android/assets/BRITETRA.db";
			}
			if (Application.platform == RuntimePlatform.Android) {

				// On a device the writable copy lives in persistentDataPath, because files packed
				// inside the APK cannot be opened as ordinary files.
				appDBPath = Application.persistentDataPath + "/BRITETRA.db";
				// The copy is made only when the file is missing, so saved scores survive later
				// launches and only the first launch copies the packaged file.
				if (File.Exists (appDBPath) == false) {
						WWW loadDB = new WWW ("jar:file://" + Application.dataPath + "!/assets/BRITETRA.db");
						yield return loadDB;
						File.WriteAllBytes (appDBPath, loadDB.bytes);
						Debug.Log ("load");
				}
			}
			// Started only after the database copy has been written, so the Logo level and
			// everything after it find the file in place.
			StartCoroutine (LoadLogo ());
			Debug.Log ("URI=file:" + appDBPath);

		}


		/// <summary>
		/// Reads every row of the Scene table into an ArrayList of rows, each row itself an
		/// ArrayList of column values in column order. An empty table yields an empty list.
		/// </summary>
		public static ArrayList FullArrayList ()
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				SqliteDataReader reader = db.ReadFullTable ("Scene");
				ArrayList array = new ArrayList (); 	//just for items that are going to be return. 
				while (reader.Read()) {
						ArrayList tempArray = new ArrayList ();
						for (int i = 0; i < reader.FieldCount; i++) {
							tempArray.Add (reader.GetValue (i));
						}
						array.Add (tempArray);
				}
				db.CloseSqlConnection ();
				return array;
		}
		/// <summary>
		/// Returns the sceneName of the row that matches sceneIndex. If several rows match, the
		/// last one read wins, and with no match the result stays null.
		/// </summary>
		public static string GetDbSceneName (int sceneIndex)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				string name = null;
				// The index becomes text by string concatenation, e.g. sceneIndex 3 gives the
				// condition value "3".
				SqliteDataReader reader = db.SelectWhere ("Scene", new string[]{"sceneName"}, new string[]{"sceneIndex"}, new string[]{"="}, new string[]{"" + sceneIndex});
				while (reader.Read()) {
						name = reader.GetString (reader.GetOrdinal ("sceneName"));		
				}
				db.CloseSqlConnection ();
				return name;
		}
		/// <summary>
		/// Same lookup pattern as GetDbSceneName, but returns 0 when no row matches.
		/// </summary>
		public static int GetDbHighScore (int sceneIndex)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				int score = 0;
				SqliteDataReader reader = db.SelectWhere ("Scene", new string[]{"HighScore"}, new string[]{"sceneIndex"}, new string[]{"="}, new string[]{"" + sceneIndex});
				while (reader.Read()) {
						score = reader.GetInt32 (reader.GetOrdinal ("HighScore"));		
				}
				db.CloseSqlConnection ();
				return score;
		}
		/// <summary>
		/// Overwrites HighScore for the matching row with the score written as plain decimal text.
		/// It does not compare against the stored value.
		/// </summary>
		public static void SetDbHighScore (int sceneIndex, int score)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				db.UpdateInto ("Scene", new string[]{"HighScore"}, new string[]{"" + score}, "sceneIndex", "" + sceneIndex);
				db.CloseSqlConnection ();
		}
		/// <summary>
		/// Reads OwnScore the same way, with 0 when the scene row is missing.
		/// </summary>
		public static int GetDbOwnScore (int sceneIndex)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				int score = 0;
				SqliteDataReader reader = db.SelectWhere ("Scene", new string[]{"OwnScore"}, new string[]{"sceneIndex"}, new string[]{"="}, new string[]{"" + sceneIndex});
				while (reader.Read()) {
						score = reader.GetInt32 (reader.GetOrdinal ("OwnScore"));		
				}
				db.CloseSqlConnection ();
				return score;
		}
		/// <summary>
		/// Overwrites OwnScore unconditionally with the decimal text of score.
		/// </summary>
		public static void SetDbOwnScore (int sceneIndex, int score)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				db.UpdateInto ("Scene", new string[]{"OwnScore"}, new string[]{"" + score}, "sceneIndex", "" + sceneIndex);
				db.CloseSqlConnection ();
		}
		/// <summary>
		/// Reads GoalScore, returning 0 when no row matches.
		/// </summary>
		public static int GetDbGoalScore (int sceneIndex)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				int score = 0;
				SqliteDataReader reader = db.SelectWhere ("Scene", new string[]{"GoalScore"}, new string[]{"sceneIndex"}, new string[]{"="}, new string[]{"" + sceneIndex});
				while (reader.Read()) {
						score = reader.GetInt32 (reader.GetOrdinal ("GoalScore"));		
				}
				db.CloseSqlConnection ();
				return score;
		}
		public static void SetDbGoalScore (int sceneIndex, int score)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				db.UpdateInto ("Scene", new string[]{"GoalScore"}, new string[]{"" + score}, "sceneIndex", "" + sceneIndex);
				db.CloseSqlConnection ();
		}
		/// <summary>
		/// Returns the Type text for the row, or null when no row matches.
		/// </summary>
		public static string GetDbType (int sceneIndex)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				string type = null;
				SqliteDataReader reader = db.SelectWhere ("Scene", new string[]{"Type"}, new string[]{"sceneIndex"}, new string[]{"="}, new string[]{"" + sceneIndex});
				while (reader.Read()) {
						type = reader.GetString (reader.GetOrdinal ("Type"));		
				}
				db.CloseSqlConnection ();
				return type;
		}
		public static void SetDbType (int sceneIndex, string type)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				// The value is sent as a quoted SQL string literal. Null becomes an empty string
				// and each single quote is doubled, so it's is written as 'it''s'.
				db.UpdateInto ("Scene", new string[]{"Type"}, new string[]{"'" + (type ?? "").Replace ("'", "''") + "'"}, "sceneIndex", "" + sceneIndex);
				db.CloseSqlConnection ();
		}
		public static string GetDbHighGrade (int sceneIndex)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				string grade = null;
				SqliteDataReader reader = db.SelectWhere ("Scene", new string[]{"HighGrade"}, new string[]{"sceneIndex"}, new string[]{"="}, new string[]{"" + sceneIndex});
				while (reader.Read()) {
						grade = reader.GetString (reader.GetOrdinal ("HighGrade"));		
				}
				db.CloseSqlConnection ();
				return grade;
		}
		/// <summary>
		/// Unlike SetDbType, this passes grade through unchanged, so the caller supplies the quotes
		/// itself, as SaveToDB does.
		/// </summary>
		public static void SetDbHighGrade (int sceneIndex, string grade)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				db.UpdateInto ("Scene", new string[]{"HighGrade"}, new string[]{"" + grade + ""}, "sceneIndex", "" + sceneIndex);
				db.CloseSqlConnection ();
		}

		/// <summary>
		/// Stores one result for a scene. The grade number is mapped through DbGrade and quoted, so
		/// grade 4 becomes 'B', and then the high score and own score are overwritten. Each of the
		/// three writes opens and closes its own connection.
		/// </summary>
		public static void SaveToDB (int index, int highScore, int ownScore, int grade)
		{
				SetDbHighGrade (index, "'" + DbGrade [grade] + "'");
				SetDbHighScore (index, highScore);
				SetDbOwnScore (index, ownScore);
		}

		/// <summary>
		/// Reads goldCoinNum from the Store row with id 1, returning 0 if that row is missing.
		/// </summary>
		public static int GetCoinNum ()
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				int coinNum = 0;
				SqliteDataReader reader = db.SelectWhere ("Store", new string[]{"goldCoinNum"}, new string[]{"id"}, new string[]{"="}, new string[]{"" + 1});
				while (reader.Read()) {
						coinNum = reader.GetInt32 (reader.GetOrdinal ("goldCoinNum"));		
				}
				db.CloseSqlConnection ();
				return coinNum;
		}

		/// <summary>
		/// Replaces the stored coin count with num rather than adding to it, so callers pass the
		/// new total.
		/// </summary>
		public static void ChangeCoinNum (int num)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);

				db.UpdateInto ("Store", new string[]{"goldCoinNum"}, new string[]{string.Concat (num, "")}, "id", "" + 1);		
				db.CloseSqlConnection ();
		}
		
		/// <summary>
		/// Writes the float into closeAdData of the Store row as text, in its default ToString
		/// form.
		/// </summary>
		public static void ChangeCloseAdData (float time)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				
				db.UpdateInto ("Store", new string[] {"closeAdData"}, new string[] {string.Concat (time, "")}, "id", "" + 1);		
				db.CloseSqlConnection ();
		}

		/// <summary>
		/// Writes the flag into isShowAd. Concatenating a bool with an empty string gives "True" or
		/// "False".
		/// </summary>
		public static void IsShowAd (bool showAd)
		{
				string conn = "URI=file:" + appDBPath;
				DbAccess db = new DbAccess (conn);
				
				db.UpdateInto ("Store", new string[]{"isShowAd"}, new string[]{showAd + ""}, "id", "" + 1);		
				db.CloseSqlConnection ();
		}
}

/*
 * Checks the stage table read from the copied database, saved records, stage types and coins kept
 * by DbData, and that each stage's SceneList scoring agrees with that stage's own scene class.
 * Each test starts from its own fresh copy of the bundled database, so a record written in one
 * test is never seen by another.
 */
using System;
using System.Collections;
using Xunit;

/// <summary>Stage records, saving, and each stage's scoring.</summary>
public class RecordTests : PlayTest
{
	[Fact]
	public void TwelveStagesAreReadFromTheDatabase()
	{
		// The table is expected to hold twelve rows: the first stage open, the second buyable, the
		// last locked, and grade F on a fresh copy.
		ArrayList scenes = SceneGlobal.GetAllScenes();
		Assert.Equal(12, scenes.Count);
		Assert.Equal(12, DbData.FullArrayList().Count);
		SceneEntity first = (SceneEntity)scenes[0];
		Assert.Equal("Scene1", first.Name);
		Assert.Equal("open", first.Type);
		Assert.Equal("buy", ((SceneEntity)scenes[1]).Type);
		Assert.Equal("lock", ((SceneEntity)scenes[11]).Type);
		Assert.Equal("F", first.HighGrade);
	}

	[Fact]
	public void ASavedRecordIsReadBackWithItsGoal()
	{
		// SaveToDB takes the stage number counted from 1, while GetSceneByIndex counts from 0, so
		// stage 3 is read back at index 2; the saved grade 6 reads back as S.
		DbData.SaveToDB(3, 500, 400, 6);
		SceneEntity scene = SceneGlobal.GetSceneByIndex(2);
		Assert.Equal(500, scene.HighScore);
		Assert.Equal(400, scene.OwnScore);
		Assert.Equal("S", scene.HighGrade);
		Assert.Equal(scene.EvaluateValues(1), scene.GoalScore);
	}

	[Fact]
	public void TypesWithQuotesAndCoinsAreSaved()
	{
		// A single quote must survive the write and the read, and a null type reads back as an
		// empty string.
		DbData.SetDbType(4, "it's open");
		Assert.Equal("it's open", DbData.GetDbType(4));
		DbData.SetDbType(4, null);
		Assert.Equal("", DbData.GetDbType(4));
		Assert.Equal(0, DbData.GetCoinNum());
		DbData.ChangeCoinNum(25);
		// The ad calls between credit and read must leave the balance of 25 untouched.
		DbData.IsShowAd(false);
		DbData.ChangeCloseAdData(1.5f);
		Assert.Equal(25, DbData.GetCoinNum());
	}

	[Fact]
	public void EachStageIsScoredByItsOwnClass()
	{
		// Entry i - 1 of each array belongs to stage i, so the class names do not follow the stage
		// numbers: stage 2 is Scene1 and stage 9 is Scene4.
		Func<int, int>[] values = { SceneMzbxs.EvaluateValues, Scene1.EvaluateValues, SceneXddg.EvaluateValues, SceneBwbl.EvaluateValues,
			Scene5.EvaluateValues, Scene6.EvaluateValues, SceneHxdr.EvaluateValues, Scene3.EvaluateValues, Scene4.EvaluateValues,
			SceneGzhdj.EvaluateValues, Scene2.EvaluateValues, SceneLzxxdn.EvaluateValues };
		Func<int, int>[] grades = { SceneMzbxs.EvaluateGrade, Scene1.EvaluateGrade, SceneXddg.EvaluateGrade, SceneBwbl.EvaluateGrade,
			Scene5.EvaluateGrade, Scene6.EvaluateGrade, SceneHxdr.EvaluateGrade, Scene3.EvaluateGrade, Scene4.EvaluateGrade,
			SceneGzhdj.EvaluateGrade, Scene2.EvaluateGrade, SceneLzxxdn.EvaluateGrade };
		Func<float, int>[] scores = { SceneMzbxs.EvaluateScore, Scene1.EvaluateScore, SceneXddg.EvaluateScore, SceneBwbl.EvaluateScore,
			Scene5.EvaluateScore, Scene6.EvaluateScore, SceneHxdr.EvaluateScore, Scene3.EvaluateScore, Scene4.EvaluateScore,
			SceneGzhdj.EvaluateScore, Scene2.EvaluateScore, SceneLzxxdn.EvaluateScore };
		for (int i = 1; i <= 12; i++)
		{
			SceneList scene = new SceneList(i);
			Assert.Equal(values[i - 1](1), scene.GoalScore);
			for (int k = 0; k < 7; k++)
			{
				Assert.Equal(values[i - 1](k), scene.EvaluateValues(k));
				Assert.Equal(grades[i - 1](values[i - 1](k)), scene.EvaluateGrade(values[i - 1](k)));
			}
			Assert.Equal(scores[i - 1](1.3f), scene.EvaluateScore(1.3f));
		}
	}
}

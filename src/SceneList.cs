/*
 * Concrete level entity that loads its stored values from DbData by index at construction. It
 * sends each evaluation call to a per-level static class picked by Index in a switch. Indexes 1 to
 * 12 map to fixed classes, and any other index returns 0.
 */
using System;

using UnityEngine;



public class SceneList:SceneEntity
{
	
	/// <summary>
	/// Index is set first because every DbData getter below is keyed on it.
	/// </summary>
	public SceneList (int index){
		
		Index = index;
		Name = DbData.GetDbSceneName(Index);
		GoalScore = DbData.GetDbGoalScore(Index);
		Type = DbData.GetDbType(Index);
		HighGrade = DbData.GetDbHighGrade(Index);
		OwnScore = DbData.GetDbOwnScore(Index);
		HighScore = DbData.GetDbHighScore(Index);
		
	}
	
	public override int EvaluateScore(float time){
		
		Debug.Log("index:::"+Index);
		
		int score =0;
		
		// Index, not time, picks the class, and the class names don't follow the index; Index 2
		// goes to Scene1 and 11 goes to Scene2.
		switch (Index){
		case 1:	
			score = SceneMzbxs.EvaluateScore(time);
			break;
		case 2:
			score = Scene1.EvaluateScore(time);
			break;
		case 3:
			score = SceneXddg.EvaluateScore(time);
			break;
		case 4:
			score = SceneBwbl.EvaluateScore(time);
			break;
		case 5:
			score = Scene5.EvaluateScore(time);
			break;
		case 6:
			score = Scene6.EvaluateScore(time);
			break;
		case 7:
			score = SceneHxdr.EvaluateScore(time);
			break;
		case 8:
			score = Scene3.EvaluateScore(time);
			break;
		case 9:
			score = Scene4.EvaluateScore(time);
			break;
		case 10:
			score = SceneGzhdj.EvaluateScore(time);
			break;
		case 11:
			score = Scene2.EvaluateScore(time);
			break;
		case 12:
			score = SceneLzxxdn.EvaluateScore(time);
			break;
		}
		
		return score;
	}

	public override int EvaluateGrade (int score)
	{
		// An unmapped Index leaves 0, which GameGrade shows as F.
		int grade =0;

		switch (Index) {
		case 1:	
			grade = SceneMzbxs.EvaluateGrade (score);
			break;
		case 2:
			grade = Scene1.EvaluateGrade (score);
			break;
		case 3:
			grade = SceneXddg.EvaluateGrade (score);
			break;
		case 4:
			grade = SceneBwbl.EvaluateGrade (score);
			break;
		case 5:
			grade = Scene5.EvaluateGrade (score);
			break;
		case 6:
			grade = Scene6.EvaluateGrade (score);
			break;
		case 7:
			grade = SceneHxdr.EvaluateGrade (score);
			break;
		case 8:
			grade = Scene3.EvaluateGrade (score);
			break;
		case 9:
			grade = Scene4.EvaluateGrade (score);
			break;
		case 10:
			grade = SceneGzhdj.EvaluateGrade (score);
			break;
		case 11:
			grade = Scene2.EvaluateGrade (score);
			break;
		case 12:
			grade = SceneLzxxdn.EvaluateGrade (score);
			break;
				
		}

		return grade;
	}

	public override int EvaluateValues (int index)
	{
		int score =0;
		
		// The property Index still picks the level class, while the lowercase index parameter is
		// only passed through; ZkGameGrade asks for 1 to 6.
		switch (Index){
		case 1:	
			score = SceneMzbxs.EvaluateValues(index);
			break;
		case 2:
			score = Scene1.EvaluateValues(index);
			break;
		case 3:
			score = SceneXddg.EvaluateValues(index);
			break;
		case 4:
			score = SceneBwbl.EvaluateValues(index);
			break;
		case 5:
			score = Scene5.EvaluateValues(index);
			break;
		case 6:
			score = Scene6.EvaluateValues(index);
			break;
		case 7:
			score = SceneHxdr.EvaluateValues(index);
			break;
		case 8:
			score = Scene3.EvaluateValues(index);
			break;
		case 9:
			score = Scene4.EvaluateValues(index);
			break;
		case 10:
			score = SceneGzhdj.EvaluateValues(index);
			break;
		case 11:
			score = Scene2.EvaluateValues(index);
			break;
		case 12:
			score = SceneLzxxdn.EvaluateValues(index);
			break;
		}
		
		return score;
	}
}

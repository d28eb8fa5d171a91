/*
 * Static thresholds and lookups for scoring and grading the pouring game.
 */
using UnityEngine;

public class SceneGzhdj {
	
	public static int[] gScores = { 600, 800, 1000, 1200, 1400, 1600, 1800 };
	
	public static int EvaluateValues( int index )
	{
		return gScores[index];	
	}
	
	public static int EvaluateScore(float time)
	{
		if( time <= 0.6f )
		{
			return 1; 
		}
		else if( time <= 1.0f )
		{
			return 2;	
		}
		else if( time <= 1.5f )
		{
			return 3;	
		}

		return 4;
	}
	
	/// <summary>
	/// Checks from the top threshold down. For example, 1300 first passes 1200 and gives 3, while
	/// anything below 800 gives 0, so gScores[0] never sets a grade.
	/// </summary>
	public static int EvaluateGrade(int score)
	{
		if( score >=  gScores[6])
		{
			return 6;
		}
		else if(score >=  gScores[5])
		{
			return 5;
		}
		else if(score >=  gScores[4])
		{
			return 4;
		}
		else if(score >=  gScores[3])
		{
			return 3;
		}
		else if(score >=  gScores[2])
		{
			return 2;
		}
		else if(score >= gScores[1])
		{
			return 1;
		}
		
		return 0;
	}
}

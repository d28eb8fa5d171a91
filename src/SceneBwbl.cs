/// <summary>
/// Scoring of stage 4 (only its scoring is in this repo). Higher is better.
/// </summary>
public class SceneBwbl
{
	/// <summary>
	/// Ascending thresholds for grades F to S; index 1 is the score that passes the stage.
	/// </summary>
	public static int[] gScores = { 10, 15, 20, 25, 30, 35, 40 };

	public static int EvaluateValues (int index)
	{
		return gScores [index];
	}

	/// <summary>
	/// Badge for one reaction time, as stage 1 gives it.
	/// </summary>
	public static int EvaluateScore (float time)
	{
		return SceneMzbxs.EvaluateScore (time);
	}

	public static int EvaluateGrade (int score)
	{
		return HigherScoreGrade.EvaluateGrade (score, gScores);
	}
}

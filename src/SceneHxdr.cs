/// <summary>
/// Scoring of stage 7 (only its scoring is in this repo). Higher is better.
/// </summary>
public class SceneHxdr
{
	/// <summary>
	/// Ascending thresholds for grades F to S; index 1 is the score that passes the stage.
	/// </summary>
	public static int[] gScores = { 100, 200, 300, 400, 500, 600, 700 };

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

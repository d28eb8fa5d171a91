/// <summary>
/// Scoring of stage 6 (coin throw). Higher is better.
/// </summary>
public class Scene6
{
	/// <summary>
	/// Ascending thresholds for grades F to S; index 1 is the score that passes the stage.
	/// </summary>
	public static int[] gScores = { 5, 10, 15, 20, 25, 30, 35 };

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

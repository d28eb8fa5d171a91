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
	/// Badge for one reaction time in seconds: 0.6 or less gives 1, over 1.5 gives 4.
	/// </summary>
	public static int EvaluateScore (float time)
	{
		if (time <= 0.6f) {
			return 1;
		} else if (time <= 1f) {
			return 2;
		} else if (time <= 1.5f) {
			return 3;
		} else {
			return 4;
		}
	}

	/// <summary>
	/// The highest grade whose threshold the score reaches; below gScores[1] gives 0 (F).
	/// </summary>
	public static int EvaluateGrade (int score)
	{
		if (score >= gScores [6]) {
			return 6;
		} else if (score >= gScores [5]) {
			return 5;
		} else if (score >= gScores [4]) {
			return 4;
		} else if (score >= gScores [3]) {
			return 3;
		} else if (score >= gScores [2]) {
			return 2;
		} else if (score >= gScores [1]) {
			return 1;
		} else {
			return 0;
		}
	}
}

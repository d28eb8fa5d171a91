/// <summary>
/// Grading shared by the stages whose scoring alone is in this repo (3, 4, 6 and 7): higher is
/// better.
/// </summary>
public class HigherScoreGrade
{
	/// <summary>
	/// The highest grade whose threshold in scores the score reaches; below scores[1] gives 0 (F).
	/// </summary>
	public static int EvaluateGrade (int score, int[] scores)
	{
		for (int grade = 6; grade > 0; grade--) {
			if (score >= scores [grade]) {
				return grade;
			}
		}
		return 0;
	}
}

/// <summary>
/// Declares scoring from a time, grading from a score, and values by index.
/// </summary>
public abstract class EvaluateEntity {
	public abstract int EvaluateScore(float time);

	public abstract int EvaluateGrade(int score);
	
	public abstract int EvaluateValues(int index);
}

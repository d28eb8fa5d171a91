/// <summary>
/// Static scoring rules: gScores holds rising grade thresholds, EvaluateScore turns a reaction time
/// into points, and EvaluateGrade maps a score to a grade from 0 to 6.
/// </summary>
public class SceneMzbxs
{
    public static int[] gScores = { 30, 40, 50, 60, 70, 80, 90 };
    #region 分数评级
    public static int EvaluateValues(int index)
    {
        return gScores[index];
    }

    /// <summary>
    /// Example: 0.8 s falls in the band above 0.6 up to 1 and returns 2; anything above 1.5 returns
    /// 4.
    /// </summary>
    public static int EvaluateScore(float time)
    {
        if (time <= 0.6f)
        {
            return 1;
        }
        else if (time <= 1f)
        {
            return 2;
        }
        else if (time <= 1.5f)
        {
            return 3;
        }
        else
        {
            return 4;
        }
    }


    /// <summary>
    /// gScores[0] is never tested, so any score under 40 gives 0; 65 reaches 60 and gives 3.
    /// </summary>
    public static int EvaluateGrade(int score)
    {
        if (score >= (gScores[6]))
        {
            return 6;
        }
        else if (score >= (gScores[5]))
        {
            return 5;
        }
        else if (score >= (gScores[4]))
        {
            return 4;
        }
        else if (score >= (gScores[3]))
        {
            return 3;
        }
        else if (score >= (gScores[2]))
        {
            return 2;
        }
        else if (score >= (gScores[1]))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    #endregion
}

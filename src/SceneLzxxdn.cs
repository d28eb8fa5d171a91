/*
 * Scoring tables for the Lzxxdn game, with the same rules as Scene1 but higher thresholds.
 * EvaluateScore maps a reaction time to 1–4 points.
 */
using UnityEngine;

public class SceneLzxxdn {
    //用于评价等级的参考分数
    public static int[] gScores = new int[7] { 200, 400, 600, 700, 800, 850, 900 };

    /// <summary>
    /// 记分参考分数
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int EvaluateValues(int index) {
        // Valid indices are 0–6. Anything else throws IndexOutOfRangeException.
        return SceneLzxxdn.gScores[index];
    }

    /// <summary>
    /// 评价分数
    /// </summary>
    /// <param name="time">开始到点击爆炸点时间</param>
    /// <returns>返回的评价分数</returns>
    public static int EvaluateScore(float time) {
        if (time <= 0.6f) {
            return 1;
        }
        else if (time <= 1f) {
            return 2;
        }
        else if (time <= 1.5f) {
            return 3;
        }
        else {
            return 4;
        }
    }


    /// <summary>
    /// 评价等级
    /// </summary>
    /// <param name="score">获取的得分</param>
    /// <returns>返回的等级</returns>
    public static int EvaluateGrade(int score) {
        // The grade is the highest i from 1 to 6 whose threshold the score reaches. For 720, the
        // first match is 700 at index 3, giving grade 3. For 850, the grade is 5. gScores[0] (200)
        // is never compared, so 399 still grades 0.
        if (score >= gScores[6]) {
            return 6;
        }
        else if (score >= gScores[5]) {
            return 5;
        }
        else if (score >= gScores[4]) {
            return 4;
        }
        else if (score >= gScores[3]) {
            return 3;
        }
        else if (score >= gScores[2]) {
            return 2;
        }
        else if (score >= gScores[1]) {
            return 1;
        }
        else {
            return 0;
        }
    }
}

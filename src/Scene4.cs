/*
 * Static scoring tables: EvaluateScore sorts a time into 1 to 4, and EvaluateGrade maps a score to
 * the highest gScores threshold it reaches.
 */
using UnityEngine;

public class Scene4
{
		
	public static int[] gScores = new int[] { 5, 8, 10, 12, 14, 16, 18 };

		public static int EvaluateValues (int index)
		{
				return gScores [index];
		}

		public static int EvaluateScore (float time)
		{
				if (  time  <= 1.2f) {
						return 1;
				} else if (  time <= 1.4f) {
						return 2;
				} else if (  time <= 1.6f) {
						return 3;
				} else {
						return 4;
				}
		}
	
		public static int EvaluateGrade (int score)
		{
		// Thresholds are checked from the top down, so 13 first meets gScores[3]=12 and gives 3;
		// any score below 8 gives 0.
		if (score >= gScores[6]) {
						return 6;
				} else if (score >= gScores[5]) {
						return 5;
				} else if (score >= gScores[4]) {
						return 4;
				} else if (score >= gScores[3]) {
						return 3;
				} else if (score >= gScores[2]) {
						return 2;
				} else if (score >= gScores[1]) {
						return 1;
				} else {
						return 0;
				}
		}
		
}

/*
 * Static scoring for a distance: EvaluateScore maps a distance to 1 to 4 in bands 0.3 wide, and
 * gives 0 beyond 1.05. EvaluateGrade ranks a score where lower is better.
 */
using UnityEngine;

public class Scene5
{
	
	public static int[] gScores = new int[] { 1050, 900, 750, 600, 450, 300,150 };

		public static int EvaluateValues (int index)
		{
				return gScores [index];
		}

		public static int EvaluateScore (float dist)
		{
				if (dist <= 0.15f) {
						return 1;
				} else if (dist <= 0.45f) {
						return 2;
				} else if (dist <= 0.75f) {
						return 3;
				} else if (dist <= 1.05f) {
						return 4;
				} else {
						return 0;
				}
		}
	
		public static int EvaluateGrade (int score)
		{
				// gScores descends, so the smallest threshold is checked first: 400 first passes
				// gScores[4]=450 and gives 4, and anything above 900 gives 0.
				if (score <= gScores [6]) {
						return 6;
				} else if (score <= gScores [5]) {
						return 5;
				} else if (score <= gScores [4]) {
						return 4;
				} else if (score <= gScores [3]) {
						return 3;
				} else if (score <= gScores [2]) {
						return 2;
				} else if (score <= gScores [1]) {
						return 1;
				} else {
						return 0;
				}
		}
		
}

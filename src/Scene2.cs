/*
 * Grading tables for one scene: a per-cut reaction time maps to a tip grade from 1 to 4, and an
 * average score in ms maps to a grade from 0 to 6, where a lower score is better.
 */
using UnityEngine;

public class Scene2 {
	public static int[] gScores = { 3300, 3000, 2700, 2400, 2100, 1800, 1500};	//按顺序从大到小，比对最大值的方式来比对，越大越差
	public static int EvaluateValues(int index)
      {
          return gScores[index];
      }
 	
 	/// <summary>
 	/// Example: 1.3 s is above 1.2 and not above 1.4, so it gives 2.
 	/// </summary>
 	public static int EvaluateScore(float time){
		if(time<=1.2f){
			return 1;//s
		}
		if(time<=1.4f){
			return 2;//a
		}	
		if(time<=1.6f){
			return 3;//b
		}
		else
		{
			return 4;//f
		}
	} 
 	public static int EvaluateGrade(int score)
    {
        // Thresholds are tested from the smallest up: 2000 is above 1500 and not above 1800, so it
        // gives 5, while anything above 3000 gives 0.
        if (score <= gScores[6])
        {
             return 6;
        }
        else if (score <= gScores[5])
        {
            return 5;
        }
        else if (score <= gScores[4])
        {
            return 4;
        }
        else if (score <= gScores[3])
        {
            return 3;
        }
        else if (score <= gScores[2])
        {
            return 2;
        }
        else if (score <= gScores[1])
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }



}

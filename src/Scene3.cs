/*
 * Grading tables for one scene: a reaction time maps to a tip grade from 1 to 4, and an average
 * score in ms maps to a grade from 0 to 6, where lower is better.
 */
using UnityEngine;

public class Scene3 {
	public static int[] gScores = { 1720, 1650, 1580, 1510, 1440, 1370, 1300};	//按顺序从大到小，比对最大值的方式来比对，越大越差
	public static int EvaluateValues(int index)
      {
          return gScores[index];
      }
 	
 	/// <summary>
 	/// Example: 0.8 s is above 0.6 and not above 1, so it gives 2.
 	/// </summary>
 	public static int EvaluateScore(float time){
		if(time<=0.6f){
			return 1;//s
		}
		if(time<=1f){
			return 2;//a
		}	
		if(time<=1.5f){
			return 3;//b
		}
		else
		{
			return 4;//f
		}
	} 
 	public static int EvaluateGrade(int score)
    {
        // Tested from the smallest threshold up: 1400 fails 1300 and 1370 but passes 1440, so it
        // gives 4.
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

/*
 * Abstract record of one level. Protected fields sit behind plain get/set properties, and three
 * abstract evaluation hooks are left to subclasses. GameGrade reads OwnScore and passes it to
 * EvaluateGrade.
 */
using System;
using UnityEngine;

public abstract class SceneEntity
{
	protected int gIndex;
	protected string gName;
	protected int gHighScore;
	protected int gOwnScore;
	protected int gGoalScore;
	protected string gType;
	protected string gHighGrade;
		
	public int Index{
		get{
			return gIndex;
		}
		set{
			gIndex = value;
		}
	}
	public string Name{
		get{
			return gName;
		}
		set{
			gName = value;
		}
	}
	public int HighScore{
		get{
			return gHighScore;
		}
		set{
			gHighScore = value;
		}
	}
	public int OwnScore{
		get{
			return gOwnScore;
		}
		set{
			gOwnScore = value;
		}
	}
	
	public int GoalScore{
		get{
			return gGoalScore;
		}
		set{
			gGoalScore = value;
		}
	}
	public string Type{
		get{
			return gType;
		}
		set{
			gType = value;
		}
	}
	public string HighGrade{
		get{
			return gHighGrade;
		}
		set{
			gHighGrade = value;
		}
	}
	
	protected SceneEntity(){
		
	}
	
	
	public abstract int EvaluateScore(float time);

	/// <summary>
	/// GameGrade treats the result as an index from 0 (F) to 6 (S).
	/// </summary>
	public abstract int EvaluateGrade (int score);

	public abstract int EvaluateValues (int index);
}

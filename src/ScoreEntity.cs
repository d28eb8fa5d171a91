/*
 * Plain holder that pairs a numeric score with a one-character grade.
 */
using UnityEngine;

public class ScoreEntity
{
	public int Score;
	public char Grade;
}

/*
 * Shows the round score: each OnScoreIncrease from MzbxsDispatcher increments the static score,
 * which MzbxsLogic resets and records, and refreshes the label.
 */
using UnityEngine;


public class UILogic : MonoBehaviour 
{
    public GameObject gUILabel;
    public static int score = 0;
    private MzbxsDispatcher gMzbxsDispatcher;

    void Start()
    {
        gMzbxsDispatcher = MzbxsDispatcher.Instance();
        gMzbxsDispatcher.OnScoreIncrease = ScoreIncrease;
    }

    private void ScoreIncrease()
    {
        score++;
        gUILabel.GetComponent<UILabel>().text = string.Empty + score;
    }
}

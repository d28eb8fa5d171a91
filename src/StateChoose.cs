/*
 * Shows one mode's grade thresholds and a best-score bar. The static state, 0 to 2, selects which
 * panel in Sprites to activate, which saved max score to read and how to map it to the bar. Mode 0
 * is a count scaled against 45. Modes 1 and 2 are times where lower is better, so the bar is 1400
 * divided by the score.
 */
using UnityEngine;

public class StateChoose : MonoBehaviour {
	//state "Score"   state:0-Count,1-Time,2-Time
	public UIPanel[] Sprites;

	/// <summary>
	/// Static, so it keeps its value across scene loads; it must be 0 to 2 before Start indexes
	/// Sprites.
	/// </summary>
	public static int state;

	public UILabel gE;
	public UILabel gD;
	public UILabel gC;
	public UILabel gB;
	public UILabel gA;
	public UILabel gS;

	public UISlider slider;

	float score;
	float S1 = 45;
	float S2 = 1400;
	float S3 = 1400;
	// Use this for initialization
	void Start () {
		Debug.Log ("State :  "+ state);
		Sprites [state].gameObject.SetActive (true);
		float one  = PlayerPrefs.GetFloat("scene1MaxScore");
		float two = PlayerPrefs.GetFloat("scene2MaxScore");
		float three = PlayerPrefs.GetFloat("scene3MaxScore");
		// A missing count reads as 0 and gives an empty bar. A missing time becomes 9999, which
		// gives 1400/9999, about 0.14.
		if (state == 0) score = one == 0?0:one;
		if (state == 1) score = two == 0?9999:two;
		if (state == 2) score = three == 0?9999:three;
		if (state == 0) {
			gE.text = "6";
			gD.text = "14";
			gC.text = "22";
			gB.text = "28";
			gA.text = "36";
			gS.text = "45";
			// For example, a best count of 36 gives 36/45 = 0.8.
			slider.value = score/S1;

		}
		if (state == 1) {
			gE.text = "1650";
			gD.text = "1580";
			gC.text = "1510";
			gB.text = "1440";
			gA.text = "1370";
			gS.text = "1300";
			// For example, a best time of 2800 gives 1400/2800 = 0.5, and 1400 gives a full bar.
			slider.value = S2/score;
		}
		if (state == 2) {
			
			gE.text = "1650";
			gD.text = "1580";
			gC.text = "1510";
			gB.text = "1440";
			gA.text = "1370";
			gS.text = "1300";
			slider.value = S3/score;
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Turns the slider off on the first frame after its value has been set.
		if(slider.enabled)
		{
			slider.enabled = false;
		}
	}
}

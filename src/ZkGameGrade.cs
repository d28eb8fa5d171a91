/*
 * Fills a tk2d progress bar and scrollbar from 0 to just under the top of the band for Grade. It
 * switches a letter sprite as each seventh is passed and, at the end, replaces the sprite with
 * that band's animation object. Start fills the threshold labels through Scene.EvaluateValues and
 * computes the maximum; Update then steps the value and calls ZkGameGradeShow. Scene must be
 * assigned before Start, because initScores dereferences it.
 */
using UnityEngine;

public class ZkGameGrade : MonoBehaviour
{	
	public TextMesh gTextS;
	public TextMesh gTextA;
	public TextMesh gTextB;
	public TextMesh gTextC;
	public TextMesh gTextD;
	public TextMesh gTextE;


	public GameObject gSyr;
	private int gValueS;
	private int gValueA;
	private int gValueB;
	private int gValueC;
	private int gValueD;
	private int gValueE;

	/// <summary>
	/// Default 7; the Grade property can overwrite it, and it is read in Start.
	/// </summary>
	private int gGrade = 7;
	private int gScore = 100;
	
	private float gPerValue;
	private float gMaxGradeValue;
	private float gCurGradeValue;
	private SceneEntity gScene;
	
	
	public tk2dUIProgressBar gProgress;
	public tk2dUIScrollbar gScrollbar;
	
	public tk2dSprite gGradeShow;
	
	public GameObject gAninS;
	public GameObject gAninA;
	public GameObject gAninB;
	public GameObject gAninC;
	public GameObject gAninD;
	public GameObject gAninE;

	
	public SceneEntity Scene{
		get{
			return gScene;
		}
		set{
			gScene = value;
		}
	}
	public int Grade{
		get{
			return gGrade;
		}
		set{
			gGrade = value;
		}
	}
	
	public void initScores(){
		gTextS.text = string.Empty + gScene.EvaluateValues (6);
		gTextA.text = string.Empty + gScene.EvaluateValues (5);
		gTextB.text = string.Empty + gScene.EvaluateValues (4);
		gTextC.text = string.Empty + gScene.EvaluateValues (3);
		gTextD.text = string.Empty + gScene.EvaluateValues (2);
		gTextE.text = string.Empty + gScene.EvaluateValues (1);
	}
	public int Score{
		get{
			return gScore;
		}
		set{
			gScore = value;
		}
	}
	private void Start (){
		initScores ();
		gPerValue = 1.0f / 7;
		
		// Stops 0.001 short of the next band; Grade 5 gives 6/7 minus 0.001, about 0.856, which
		// lies in the A band (at least 5/7, about 0.714).
		gMaxGradeValue=gPerValue*(Grade+1)-0.001f;
		
		Debug.Log ("gPerValue = " + gPerValue + " , grade = " + Grade);
		
	}
	
	void ZkGameGradeShow(){
		if (gCurGradeValue >= 6 * gPerValue) {
			// Exact equality holds at the end because Update clamps gCurGradeValue to
			// gMaxGradeValue.
			if (gCurGradeValue == gMaxGradeValue) {	
				gGradeShow.gameObject.SetActive (false);
				gAninS.SetActive (true);	
				gSyr.SetActive (true);
			} else if (gGrade != 6) {
				gGradeShow.SetSprite ("S");
			}
		} else if (gCurGradeValue >= 5 * gPerValue) {
			if (gCurGradeValue == gMaxGradeValue) {	

				gGradeShow.gameObject.SetActive (false);
				gAninA.SetActive (true);
							
			} else if (gGrade != 5) {
				gGradeShow.SetSprite ("A");
			}
		} else if (gCurGradeValue >= 4 * gPerValue) {
			if (gCurGradeValue == gMaxGradeValue) {	
				
				gGradeShow.gameObject.SetActive (false);
				gAninB.SetActive (true);
			} else if (gGrade != 4) {
				gGradeShow.SetSprite ("B");
			}
			
		} else if (gCurGradeValue >= 3 * gPerValue) {
			if (gCurGradeValue == gMaxGradeValue) {				
				
				gGradeShow.gameObject.SetActive (false);
				gAninC.SetActive (true);
				
			} else if (gGrade != 3) {
				gGradeShow.SetSprite ("C");
			}
		} else if (gCurGradeValue >= 2 * gPerValue) {
			if (gCurGradeValue == gMaxGradeValue) {	

				gGradeShow.gameObject.SetActive (false);
				gAninD.SetActive (true);
								
			} else if (gGrade != 2) {	
				gGradeShow.SetSprite ("D");
			}
			
		} else if (gCurGradeValue >= 1.0f * gPerValue) {	
			if (gCurGradeValue == gMaxGradeValue) {	

				gGradeShow.gameObject.SetActive (false);
				gAninE.SetActive (true);
				
			} else if (gGrade != 1) {
				gGradeShow.SetSprite ("E");
			}	
		}
	}
	
	void Update (){	
		if (gCurGradeValue < gMaxGradeValue) {						
			// With Grade 5, 0.01 per frame reaches the 0.856 cap in 86 frames.
			gCurGradeValue += 0.01f;	
			if (gCurGradeValue > gMaxGradeValue) {
				gCurGradeValue = gMaxGradeValue;
			}
			if(gCurGradeValue==1){
				gSyr.SetActive(true);
			}
			gProgress.Value = gCurGradeValue;	
			gScrollbar.Value = gCurGradeValue;	
			ZkGameGradeShow ();
		}
		
	}
}

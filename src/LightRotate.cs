/*
 * Spins a light sprite and fades its alpha back and forth, each light with its own random speed
 * and fade period.
 */
using UnityEngine;

public class LightRotate : MonoBehaviour {
	private float rotateZ;
	private float colorTime;
 	private Color colorStart = new Color(1.0f, 1.0f, 1.0f, 1.0f);
 	private Color colorEnd   = new Color(1.0f, 1.0f, 1.0f, 0.0f);
 	private float duration;


	// Use this for initialization
	void Start () {
	 	rotateZ=Random.Range (0.3f,1f);
	 	duration=Random.Range (1f,4f);
		if(gameObject.name=="Light1")
		{
			colorTime=0f;
		}
		if(gameObject.name=="Light2")
		{
			colorTime=3f;
		}

	}
	
	// Update is called once per frame
	void Update () {
	 gameObject.transform.Rotate(new Vector3(0,0,rotateZ));
	 ChangeColor();
	}
	void ChangeColor()
	{
		// PingPong rises from 0 to duration and back; with duration 2 at time 3, PingPong(3,2) is
		// 1, t is 0.5, so alpha is 0.5.
		float t=Mathf.PingPong(Time.time+colorTime,duration)/duration;
		gameObject.GetComponent<tk2dSprite>().color=Color.Lerp(colorStart,colorEnd,t);
	}
}

/*
 * Turns left mouse clicks on the logo screen into background reactions: a ray from the main camera
 * finds the clicked object, and its name picks a LogoMasterControl click method on this same
 * GameObject, or replays the Logo3 tween.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogoSpriteClicked : MonoBehaviour {
    
	void Start () {	
    }
   private static Dictionary<string, int> cd;
    TweenPosition tpCom;
    void Update () {
      
        if(Input.GetMouseButtonDown(0))
        {
            Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit info;
            // Physics.Raycast only hits 3D colliders, so each clickable object needs one, like the
            // BoxCollider on the flying object.
            if(Physics.Raycast(ray,out info))
            {
                switch (info.transform.name)										//目前此脚本能判定的点击有以下几种
                {																	//这是对于已*的游戏而言用来使背景交互的
				case "MosterLeft":
					gameObject.GetComponent<LogoMasterControl>().LeftMosterClick();
                    print("MosterLeft");
                    break;
				case "MosterRight":
					print("MosterRight");
					gameObject.GetComponent<LogoMasterControl>().RightMosterClick();
                    break;
				case "Child":
					print("Child");
					gameObject.GetComponent<LogoMasterControl>().ChildClick();
					break;
				case "Fly":
					print("Fly");
					gameObject.GetComponent<LogoMasterControl>().FlyClick();
					break;
                // Enabling and resetting the tween replays it from its start.
                case "Logo3":
                    GameObject.Find("Logo3").GetComponent<TweenPosition>().enabled=true;
                    GameObject.Find("Logo3").GetComponent<TweenPosition>().Reset();
                    break;
                default:
                    break;
                }
                
            }
        }
    }
}

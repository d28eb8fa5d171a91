/*
 * Animates the logo screen background: two monsters that pop up and sink, a child that rises and
 * falls, and a flying object crossing back and forth, each driven by chains of Invoke calls that
 * reschedule one another. Every monster sink schedules exactly one next rise on a random side, so
 * only one monster chain runs at a time. The click methods swap sprites or animations without
 * breaking a chain. Methods are invoked by string name, so renaming one silently ends its chain.
 */
using UnityEngine;

public class LogoMasterControl : MonoBehaviour {
		public GameObject gLeftMoster, gRightMoster, gChild, gFly;
		private Vector3 leftPosition1, rightPosition1;
		private TweenPosition tpCom;
		private float timer;
		private int leftRandom, rightRandom;
		private float x;
		/// <summary>
		/// Indexed by leftRandom and rightRandom in 0 to 2; the click methods map the same indices
		/// to matching death sprites.
		/// </summary>
		private	string[] mosterName = new string[3]{"bwbl_sprite_ghost", "bwbl_sprite_vampire", "bwbl_sprite_werewolf"};	//每种妖怪的*的名字
		private	string[] fly = new string[2]{"lzxxdnm_sprite_ufo_big", "lzxxdnm_sprite_ufo_small"};	//飞行物的sprite名字
		private Vector3 boomPosition;
		bool isBoom=false;
		void Start () {
			leftPosition1 = new Vector3(-5, -3, 0);
			rightPosition1 = new Vector3(5, -3, 0);
				Invoke ("LeftMosterUp", 2.0f);
				Invoke("ChildUp",3f);
				Invoke("FlyLeft",3f);
		}
		
		// Update is called once per frame
		void Update () {
		
				// When the animator stops on its last frame, the child is mirrored around Y so it
				// faces the other way, and the animation plays again.
				if(gChild.GetComponent<tk2dSpriteAnimator>().Playing==false)	//当child精灵播放完毕时(被点击后isPlaying意味着已播放完且已自动停止在最后一帧)
				{
					gChild.transform.Rotate(new Vector3(0,180f,0));
					gChild.GetComponent<tk2dSpriteAnimator>().Play();			//只需反转方向然后继续重复播放即可
				
				}
		
		}
		void LeftMosterUp()
		{
			// Integer Random.Range excludes the upper bound, giving 0, 1 or 2.
			leftRandom = Random.Range(0,3);												//随机确定是哪种僵尸
			gLeftMoster.GetComponent<tk2dSprite>().SetSprite(mosterName[leftRandom]);	//设置僵尸的显示精灵
			
			// Stored in the shared field so LeftMosterDown sinks the monster at the same spot
			// where it rose.
			leftPosition1.y = Random.Range(-4f,-0.5f);									//随机确定僵尸Y坐标(范围在底部Y坐标和Y为-0.5f之间)

			tpCom = UITweener.Begin<TweenPosition>(gLeftMoster, 0.6f);					//僵尸冒头动作
			tpCom.from = leftPosition1;
			tpCom.to = new Vector3(leftPosition1.x+1.3f, leftPosition1.y+1, 0);
			// The rise tween takes 0.6 s, leaving about 1.2 s in view before sinking starts.
			Invoke("LeftMosterDown", 1.8f);
		}
		
		void LeftMosterDown()
		{
			tpCom = UITweener.Begin<TweenPosition>(gLeftMoster, 0.6f);					//僵尸钻地动作
			tpCom.to = leftPosition1;
			tpCom.from = new Vector3(leftPosition1.x+1.3f, leftPosition1.y+1, 0);
			
			// Returns 0 or 1, so default is never reached; the next rise comes 4 to 6 s later on
			// either side.
			switch( Random.Range(0,2) )													//随机确定是冒左边的还是右边的	
			{																			//由于此方法与右边的方法互相触发一次,将会令双方协同播放动画
																						//但问题是待机时也会保持一直协同动画播放，不过视觉/听觉上没发现，不过还是尽量少点为好
			case 0:
				Invoke("LeftMosterUp", Random.Range(4f,6f));						
				break;
			case 1:
				Invoke("RighttMosterUp", Random.Range(4f,6f));
				break;
			default:
				break;
			}
			
		}
		
		public void LeftMosterClick()
		{
			// The death sprite stays until the next rise sets a new monster sprite.
			switch(leftRandom)															//播放对应种类僵尸被击打时的动作
			{
				case 0 :
					gLeftMoster.GetComponent<tk2dSprite>().SetSprite("bwbl_sprite_ghost_die");
					break;
				case 1 :
				gLeftMoster.GetComponent<tk2dSprite>().SetSprite("bwbl_sprite_vampire_die");
					break;
				case 2 :
					gLeftMoster.GetComponent<tk2dSprite>().SetSprite("bwbl_sprite_werewolf_die");
					break;
			}
		}
		void RighttMosterUp()															//下方详见Left...
		{
			rightRandom = Random.Range(0,3);
			gRightMoster.GetComponent<tk2dSprite>().SetSprite(mosterName[rightRandom]);
			
			rightPosition1.y = Random.Range(-4f,-0.5f);
			
			tpCom = UITweener.Begin<TweenPosition>(gRightMoster, 0.6f);
			tpCom.from = rightPosition1;
			tpCom.to = new Vector3(rightPosition1.x-1.3f, rightPosition1.y+1, 0);
			Invoke("RightMosterDown", 1.8f);
		}
		
		void RightMosterDown()
		{
			tpCom = UITweener.Begin<TweenPosition>(gRightMoster, 0.6f);
			tpCom.to = rightPosition1;
			tpCom.from = new Vector3(rightPosition1.x-1.3f, rightPosition1.y+1, 0);
			switch( Random.Range(0,2) )
			{
			case 0:
				Invoke("LeftMosterUp", Random.Range(4f,6f));
				break;
			case 1:
				Invoke("RighttMosterUp", Random.Range(4f,6f));
				break;
			default:
				break;
			}
		}
		
		public void RightMosterClick()
		{
			switch(rightRandom)
			{
				case 0 :
					gRightMoster.GetComponent<tk2dSprite>().SetSprite("bwbl_sprite_ghost_die");
					break;
				case 1 :
				gRightMoster.GetComponent<tk2dSprite>().SetSprite("bwbl_sprite_vampire_die");
					break;
				case 2 :
					gRightMoster.GetComponent<tk2dSprite>().SetSprite("bwbl_sprite_werewolf_die");
					break;
			}
		}
		void ChildUp()																	//下方详见Left...
		{
			gChild.SetActive(true);
			// The same x is reused by ChildDown so the child sinks where it rose.
			x=Random.Range(-1f,1.3f);
			// Resume undoes the Pause done by ChildClick.
			gChild.GetComponent<tk2dSpriteAnimator>().Resume();
			tpCom = UITweener.Begin<TweenPosition>(gChild, 0.4f);
			tpCom.from = new Vector3(x,1.17f,0.01f);
			tpCom.to = new Vector3(x,2.85f,0.01f);
			Invoke("ChildDown",2.5f);
		}
		void ChildDown()
		{
			gChild.GetComponent<tk2dSpriteAnimator>().Resume();
			tpCom = UITweener.Begin<TweenPosition>(gChild, 0.4f);
			tpCom.from = new Vector3(x,2.85f,0.01f);
			tpCom.to = new Vector3(x,1.17f,0.01f);
			Invoke("ChildUp", Random.Range(4f,7f));
		}
		public void ChildClick()
		{
			gChild.GetComponent<tk2dSpriteAnimator>().Pause();
			gChild.GetComponent<tk2dSprite>().SetSprite ("xddg_anim_hit1");
		}
		void FlyLeft()																	//下方详见Left...
		{
			// Activated and given its collider again on every pass, because a hit turns both off;
			// a hide still pending from a hit on the last pass is dropped.
			CancelInvoke ("FlyHide");
			gFly.SetActive(true);
			gFly.GetComponent<BoxCollider>().enabled=true;
			// Integer range gives 0 or 1, choosing between the two flying sprites.
			gFly.GetComponent<tk2dSprite>().SetSprite(fly[Random.Range(0,2)]);			//随机确定飞行物是大的还是小的
			float y=Random.Range(3.5f,5f);												
			float t=Random.Range(6f,10f);
			tpCom = UITweener.Begin<TweenPosition>(gFly, t);
			tpCom.from = new Vector3(Random.Range(5f,10f),y,0.6f);
			tpCom.to = new Vector3(-10f,y,0.6f);
			// The return trip is scheduled for when this tween ends, so passes alternate without
			// overlapping.
			Invoke ("FlyRight", t);
		}
		void FlyRight()
		{
			CancelInvoke ("FlyHide");
			gFly.SetActive(true);
			gFly.GetComponent<BoxCollider>().enabled=true;
			gFly.GetComponent<tk2dSprite>().SetSprite(fly[Random.Range(0,2)]);
			float y=Random.Range(-0.5f,0.7f);
			float t=Random.Range(6f,10f);
			tpCom = UITweener.Begin<TweenPosition>(gFly, t);
			tpCom.to = new Vector3(10,y,0.6f);
			tpCom.from = new Vector3(Random.Range(-10f,-5f),y,0.6f);
			Invoke ("FlyLeft", t);
		}
		public void FlyClick()
		{
			boomPosition=gFly.transform.position;
			isBoom=true;
			// Turning the collider off stops further raycast hits until the next pass turns it
			// back on.
			gFly.GetComponent<BoxCollider>().enabled=false;									//无论左飞还是右飞*始终是一个飞行物,将它分成2个的唯一方法就是让GameObject等于1.置灰即起到减半的作用.
			gFly.GetComponent<tk2dSpriteAnimator>().Play();
			// 0.8 s gives the hit animation time to play before the object is hidden.
			Invoke ("FlyHide", 0.8f);
		}
		/// <summary>
		/// Only gFly is deactivated; the flight chain keeps running because its Invokes belong to
		/// this component, and the next pass reactivates it.
		/// </summary>
		void FlyHide()
		{
			
			gFly.transform.position=new Vector3(6f,3f,0.6f);
			gFly.SetActive(false);
		}
	
}

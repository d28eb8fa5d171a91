/*
 * Spawns gStone every 3.5 seconds, starting after 1 second, at this object's x and at a random y
 * between -1.5 and 2.5.
 */
using UnityEngine;

public class StoneScroll : MonoBehaviour
{
		public GameObject gStone;
		private Transform mTransform;
	
		protected void  Awake ()
		{
				mTransform = transform;
				if (!Scene4State.Instance.IsDestroy) {
						InvokeRepeating ("CreateObtracles", 1f, 3.5f);
				} else {
						CancelInvoke ("CreateObtracles");
				}

		}

		private void CreateObtracles ()
		{
				float dy = UnityEngine.Random.Range (-1.5f, 2.5f);
				Vector3 position = new Vector3 (mTransform.position.x, dy);
				Instantiate (gStone, position, Quaternion.identity);
		}
}

/*
 * Builds a two-tile scrolling floor: Awake places two copies of gRock 9.94 units apart as
 * children, and Update slides the parent left at Speed until the fish is destroyed.
 */
using UnityEngine;

public class RockScroll : MonoBehaviour
{
		public GameObject gRock;

		public float Speed;
		private float mOffset;
		private Transform mTransform;
		
		protected void Awake ()
		{
				mTransform = transform;
				
				GameObject lrockBottomLeft = Instantiate (gRock) as GameObject;
				lrockBottomLeft.transform.parent = this.mTransform;
				lrockBottomLeft.transform.localPosition = new Vector3 (0, -4.193402f, 10);
				
				GameObject lrockBottomRight = Instantiate (gRock) as GameObject;
				lrockBottomRight.transform.parent = mTransform;
				lrockBottomRight.transform.localPosition = new Vector3 (9.94f, -4.193402f, 10);
		}
		
		protected void Update ()
		{
				if (!Scene4State.Instance.IsDestroy) {
						mOffset -= Time.deltaTime * Speed;
				}
				
				// Jumping back to 0 after one tile width puts the second tile where the first
				// started, so the floor loops.
				if (mOffset <= -9.94f) {
						mOffset = 0;
				}
				mTransform.localPosition = new Vector3 (mOffset, 0, 0);
		}
}

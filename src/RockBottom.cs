/*
 * Moves its object left at StantardSpeed per second. After the fish dies it stops moving, and it
 * destroys itself once it passes x -6.4 or the game is over.
 */
using UnityEngine;

public class RockBottom : MonoBehaviour
{

		public float StantardSpeed;
		
		private Transform mTransform;
		
		private readonly Vector3 mDirection = Vector3.left;
		
		protected void Awake ()
		{
				mTransform = this.transform;
		}
		
		protected void Update ()
		{
				if (!Scene4State.Instance.IsGameOver && Scene4State.Instance.IsDestroy) {
						StantardSpeed = 0;
				} else if (mTransform.position.x < -6.4f || Scene4State.Instance.IsGameOver) {
						Destroy (this.gameObject);
						return;
				}
				Vector3 pos = mTransform.localPosition + mDirection * StantardSpeed * Time.deltaTime;
				mTransform.localPosition = pos;
		}

}

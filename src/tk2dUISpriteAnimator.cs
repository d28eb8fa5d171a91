using UnityEngine;

#if (UNITY_4_3 || UNITY_4_2 || UNITY_4_1 || UNITY_4_0 || UNITY_3_5)
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
#else
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
#endif
public class tk2dUISpriteAnimator : tk2dSpriteAnimator
{
	public override void LateUpdate() 
	{
		UpdateAnimation(tk2dUITime.deltaTime);
	}
}

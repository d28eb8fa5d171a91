using UnityEngine;

/// <summary>
/// The unlock button of a stage item on the stage map. MainStateItem gives it the item's name
/// ("Scene" plus the 1-based stage number); a tap opens that stage's unlock dialog.
/// </summary>
public class ItemUnlockClick : MonoBehaviour
{
	private string gSceneName;

	public string SceneName {
		get { return gSceneName; }
		set { gSceneName = value; }
	}

	void OnClick ()
	{
		GameObject.Find (gSceneName).GetComponent<ItemClick> ().UnlockButton ();
	}
}

using UnityEngine;

/// <summary>
/// The unlock dialog that ItemClick.UnlockButton opens. Its two buttons send, through NGUI's
/// UIButtonMessage with this dialog as target: "OnConfirm" (pay 20 coins and unlock) and
/// "OnCancel" (close). Both hand on to the item of the stage, which closes the dialog.
/// </summary>
public class UnLockDialog : MonoBehaviour
{
	/// <summary>
	/// 0-based number of the stage being unlocked; its item on the map is "Scene" + (index + 1).
	/// </summary>
	public static int index;

	/// <summary>
	/// ItemClick.UnLock takes the 20 coins and unlocks the stage, or with too few coins does
	/// nothing; either way it closes the dialog.
	/// </summary>
	public void OnConfirm ()
	{
		GetItem ().SendMessage ("UnLock");
	}

	public void OnCancel ()
	{
		GetItem ().SendMessage ("UnLockCancle");
	}

	private GameObject GetItem ()
	{
		return GameObject.Find ("Scene" + (index + 1));
	}
}

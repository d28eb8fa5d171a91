using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Shares a picture of the screen through the phone. Callers run CutImageShare with their own
/// StartCoroutine.
/// </summary>
public class ShareManager
{
	private const string SHARE_FILE = "share.png";

	/// <summary>
	/// Waits for the frame to be drawn, captures the screen to share.png in
	/// Application.persistentDataPath, and once the file is written hands its path to the
	/// activity's onShareImage.
	/// </summary>
	public static IEnumerator CutImageShare ()
	{
		yield return new WaitForEndOfFrame ();

		string path = Application.persistentDataPath + "/" + SHARE_FILE;
		if (File.Exists (path)) {
			File.Delete (path);
		}
		// On the phone Unity writes a bare file name into persistentDataPath (a full path would
		// be appended to it); elsewhere it takes the path as given.
		if (Application.platform == RuntimePlatform.Android) {
			Application.CaptureScreenshot (SHARE_FILE);
		} else {
			Application.CaptureScreenshot (path);
		}
		// The picture is written a little later than the call; give up after about two seconds.
		float start = Time.realtimeSinceStartup;
		while (!File.Exists (path) && Time.realtimeSinceStartup - start < 2f) {
			yield return null;
		}

		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				jo.Call ("onShareImage", path);
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Player settings kept in PlayerPrefs.
/// </summary>
public class PrefsUtils
{
	/// <summary>
	/// Audio plays unless the player has switched it off: the int "Audio" set to 0 turns it off;
	/// any other value, or none at all, leaves it on.
	/// </summary>
	public static bool IsPlayAudio ()
	{
		return PlayerPrefs.GetInt ("Audio", 1) != 0;
	}
}

/*
 * Gives other scripts static calls for showing or hiding a banner and for creating or showing a
 * poster.
 */
using UnityEngine;

/// <summary>
/// Unity广告管理
/// </summary>
public class AdManager : MonoBehaviour {
 
	public static void ShowBanner(){
	}
	public static void HideBanner(){

	}

	public static void CreatePoster(){

	}

	public static void ShowPoster(){
	}
}

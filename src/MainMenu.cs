/*
 * Runs the main menu scene. Start points MainPageController's callbacks at local handlers, removes
 * any object tagged "mainbg", schedules the logo reveal and starts background music if audio is
 * on. ShowLight shows the light and the UI root, then 0.8 s later offers the new-hand or first-buy
 * dialog, chosen by PlayerPrefs flags. GetMoney credits gold and sets those flags, so a dialog
 * stops appearing once its amount has been credited.
 */
using UnityEngine;
using System.Collections;
using Objoy.ImagePicker;

public class MainMenu : MonoBehaviour
{
	public GameObject gSetPage;
	public GameObject gMainUIRoot;
	public GameObject gAbout;
	public GameObject gFirstBuyDialog;
	public GameObject gNewHandDialog;
	public GameObject gLogo;
	public GameObject gLogo3;
	public GameObject gLight;
	public AudioClip gBgClip;
	public AudioClip gClickedClip;

	private int gPage;
	private AudioManager gAudioManager;
	private MainPageController gMainPageController;
	private GameObject gSetPageClone;
	private GameObject gMainUIRootClone;
	private GameObject gMainBg;
	private GameObject gAboutClone;
	private GameObject gFirstBuyDialogClone;
	private GameObject gNewHandDialogClone;
	private static MainMenu gInstance;
	static public bool isFirst = true;
	static bool isNewGame = true;

	private GameObject gSoundBgPrefab;
	private float timer;
	private AsyncOperation async;

	/// <summary>
	/// Finds the scene's MainMenu on the first call and caches it in the static field; if none
	/// exists it returns null and searches again on the next call.
	/// </summary>
	public static MainMenu Instance ()
	{
		if (gInstance == null) {
			gInstance = (MainMenu)FindObjectOfType (typeof(MainMenu));
		}

		return gInstance;
	}

	// Use this for initialization
	void Start ()
	{
		// Resets the saved stage index to 0; PlayLogic writes the current stage into this key.
		PlayerPrefs.SetInt ("returnState", 0);
		gAudioManager = AudioManager.Instance;
		gMainPageController = MainPageController.Instance ();
		gMainPageController.OnBackKeyDown = OnBackPressed;
		gMainPageController.OnMainStartClicked = MainStartClicked;
		gMainPageController.OnApplicationExit = ApplicationExit;
		gMainPageController.OnMainSetClicked = OnSetPage;
		gMainPageController.OnFreeClicked = OnFreePage;
		gMainPageController.OnShareClicked = OnSharePage;
		gMainPageController.OnAbout = OnAboutPage;
		gSoundBgPrefab = GameObject.FindGameObjectWithTag ("mainbg");

		if (gSoundBgPrefab != null) {
			Destroy (gSoundBgPrefab);
		}
		// Both branches schedule the same 0.5 s ShowAnim, so isNewGame does not change what
		// happens here.
		if (isNewGame) {
			Invoke ("ShowAnim", 0.5f);
		} else {
			Invoke ("ShowAnim", 0.5f);
		}
		if (PrefsUtils.IsPlayAudio ()) {
			gAudioManager.PlayBGM2 (gBgClip, true, 1f);
		}

		timer = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void ShowAnim ()
	{
		gLogo.SetActive (true);
		gLogo3.SetActive (true);
		
	}

	public void ShowLight ()
	{
		// The dialog check waits 0.8 s; OnSetPage's CancelInvoke drops it if the settings page
		// opens first.
		Invoke ("ShowADDialog", 0.8f);
		gLight.SetActive (true);
		Instantiate (gMainUIRoot);
	}


	void OnBackPressed ()
	{
		// gPage is not assigned anywhere in this class and stays 0, so back quits the app.
		switch (gPage) {
		case 0:
			ApplicationExit ();
			break;
		case 1:
			break;
		case 2:
			break;
		}
	}

	void MainStartClicked ()
	{
		StartCoroutine (LoadState());
	}

	IEnumerator LoadState()
	{
		// Starts loading "StateChoose" in the background and makes the "loadPage" sprite opaque
		// white while it loads.
		async = Application.LoadLevelAsync ("StateChoose");
		GameObject.Find ("loadPage").GetComponent<UISprite> ().color = new Color (1, 1, 1, 1);
		yield return async;
	}

	void ApplicationExit ()
	{
		Application.Quit ();
	}


	void OnSetPage ()
	{
		
		gSetPageClone = Instantiate (gSetPage) as GameObject;
		// Opening settings removes any ad dialog, and CancelInvoke drops a pending ShowADDialog or
		// ShowAnim so neither appears over the settings page.
		if(gFirstBuyDialogClone != null){
			Destroy(gFirstBuyDialogClone);
		}
		if(gNewHandDialogClone != null){
			Destroy(gNewHandDialogClone);
		}
		CancelInvoke ();
	}

	void OnAboutPage ()
	{
		
		gAboutClone = Instantiate (gAbout) as GameObject;
	}

	void OnSharePage(){
		StartCoroutine (ShareManager.CutImageShare ());
	}

	void OnFreePage ()
	{
	}

	void StopBgMusic()
	{
		gMainBg = GameObject.FindGameObjectWithTag ("mainbg");
		if (gMainBg != null) {
			Destroy (gMainBg);
		}
	}

	void ShowADDialog(){

		// A missing key reads as 0, so new-hand comes first; first-buy shows only once "NewHand"
		// is nonzero and "FirstBuyDialog" is still 0.
		if(PlayerPrefs.GetInt("NewHand") == 0){
		gNewHandDialogClone = Instantiate(gNewHandDialog) as GameObject;
		}else if(PlayerPrefs.GetInt("FirstBuyDialog") == 0){
		gFirstBuyDialogClone = Instantiate(gFirstBuyDialog) as GameObject;
		}else{}
	}

	/// <summary>
	/// "5" marks the new-hand offer done and "40" the first-buy offer. Any amount is then parsed
	/// and added to the coin total, which is saved; for example "40" sets FirstBuyDialog to 10 and
	/// adds 40 coins. A non-numeric string makes int.Parse throw after the flag writes.
	/// </summary>
	public void GetMoney(string gold){
		if(gold.Equals("5")){
			PlayerPrefs.SetInt("NewHand",10);
		}
		if(gold.Equals("40")){
			PlayerPrefs.SetInt("FirstBuyDialog",10);
		}
		BillingEntity.Instance().GoldCoinNum += int.Parse(gold);
		DbData.ChangeCoinNum(BillingEntity.Instance().GoldCoinNum);
	}
}

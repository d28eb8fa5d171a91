/*
 * Spawns coins in the coin scene. Start binds Scene6Dispatcher's two button delegates to
 * CreateCoin1 and CreateCoin2. Each one, while isClickable allows, spawns a coin on its side,
 * counts the click in Scene6NumManage, disables its own button and enables the other, so the sides
 * must alternate.
 */
using UnityEngine;

public class Scene6CreateCoin : MonoBehaviour {

	public GameObject gLeftCoin;
	public GameObject gRightCoin;
	
	private Scene6Dispatcher gScene6Dispatcher;
	private Scene6NumManage gScene6NumManage;
	
	/// <summary>
	/// Static flag shared with Scene6NumManage, which writes it while it changes the target number.
	/// </summary>
	static public bool isClickable = true;
	
	// Use this for initialization
	void Start () {
		gScene6Dispatcher = Scene6Dispatcher.Instance ();
		gScene6NumManage = Scene6NumManage.Instance ();

		gScene6Dispatcher.OnButtonClicked1 = CreateCoin1;
		gScene6Dispatcher.OnButtonClicked2 = CreateCoin2;
	}

	public void CreateCoin1()
	{
		if (isClickable) {
			// Left coin starts at (-4, -4, 1); Scene6LeftCoinMove gives it its velocity and
			// removes it below y -6.
			Instantiate(gLeftCoin,new Vector3(-4f, -4f, 1f),transform.rotation);
			gScene6NumManage.AddClickedCount();	
			GameObject.Find("ImageButtonLeft").GetComponent<UIImageButton>().isEnabled = false;
			GameObject.Find("ImageButtonRight").GetComponent<UIImageButton>().isEnabled = true;
		}
	}
	
	public void CreateCoin2()
	{
		if (isClickable) {	
			Instantiate(gRightCoin,new Vector3(4f, -4f, 1f),transform.rotation);
			gScene6NumManage.AddClickedCount();
			GameObject.Find("ImageButtonRight").GetComponent<UIImageButton>().isEnabled = false;
			GameObject.Find("ImageButtonLeft").GetComponent<UIImageButton>().isEnabled = true;
		}
	}

}

using UnityEngine;

public class FirstBuyDialog : MonoBehaviour {

	public GameObject gNewHandDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Closing just removes the dialog; nothing is stored.
	/// </summary>
	public void CloseDialog(){
		Destroy (gameObject);
	}

	public void FirstBuyClick(){
		StoreLogic.FirstBuyActivity ();
		Destroy (gameObject);
	}
}

using UnityEngine;

public class NewHandDialog : MonoBehaviour {

	public GameObject gFirstBuyDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Closing the newcomer offer chains to the first-buy offer, unless that offer's flag is
	/// already set.
	/// </summary>
	public void CloseDialog(){
		if(PlayerPrefs.GetInt("FirstBuyDialog") == 0){
			Instantiate(gFirstBuyDialog);
		}
		Destroy (gameObject);

	}

	public void BuyClick(){
		StoreLogic.NewHandAcitvity ();
		Destroy (gameObject);
	}
}

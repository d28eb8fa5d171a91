using UnityEngine;

public class TestC : MonoBehaviour {
	GameObject[]wuti;
	void Start () {
		// Needs at least four objects tagged joke, or the indexing below throws.
		wuti=GameObject.FindGameObjectsWithTag("joke");
		Debug.Log(wuti[0].name);
		Debug.Log(wuti[1].name);
		Debug.Log(wuti[2].name);
		Debug.Log(wuti[3].name);
		y(1);
	}
	/// <summary>
	/// Leaves only the object at index xx active and hides the rest.
	/// </summary>
	void y(int xx)
	{
		for (int i=0;i<wuti.Length;i++)
		{
			wuti[i].SetActive(false);
		}
		wuti[xx].SetActive(true);

	}
	void Update () {
	
	}
}

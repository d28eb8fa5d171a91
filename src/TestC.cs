using UnityEngine;

public class TestC : MonoBehaviour {
	GameObject[]jokes;
	void Start () {
		// Needs at least four objects tagged joke, or the indexing below throws.
		jokes=GameObject.FindGameObjectsWithTag("joke");
		Debug.Log(jokes[0].name);
		Debug.Log(jokes[1].name);
		Debug.Log(jokes[2].name);
		Debug.Log(jokes[3].name);
		ShowOnly(1);
	}
	/// <summary>
	/// Leaves only the object at index active and hides the rest.
	/// </summary>
	void ShowOnly(int index)
	{
		for (int i=0;i<jokes.Length;i++)
		{
			jokes[i].SetActive(false);
		}
		jokes[index].SetActive(true);

	}
	void Update () {
	
	}
}

using UnityEngine;

public class ShowCoins : MonoBehaviour {
	GUIText CoinText;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Read each frame so coin changes show at once; unset shows 0.
		CoinText = GetComponent<GUIText>();
		CoinText.text = PlayerPrefs.GetInt ("Coins").ToString ("0");
	}
}

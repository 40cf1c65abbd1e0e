using UnityEngine;

public class ShopButton : MonoBehaviour {

	GUITexture Shop;

	// Use this for initialization
	void Start () {
		// Needs a GUITexture on the same object.
		Shop = GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touches.Length > 0  && Shop.HitTest(Input.touches[0].position))
		{
			Application.LoadLevel("Shop");
		}
	}
}

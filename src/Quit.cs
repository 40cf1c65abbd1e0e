using UnityEngine;

public class Quit : MonoBehaviour {

	public GUITexture QuitButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touches.Length > 0  && QuitButton.HitTest(Input.touches[0].position))
		{
			// Any touch over the button quits at once.
			Application.Quit();
		}
	}
}

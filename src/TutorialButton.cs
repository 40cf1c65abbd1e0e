using UnityEngine;

public class TutorialButton : MonoBehaviour {
	
	public GUITexture Play;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touches.Length > 0  && Play.HitTest(Input.touches[0].position))
		{
			// Any touch over the button loads, with no release needed.
			Application.LoadLevel("Tutorial");
		}
	}
}

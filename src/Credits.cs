/*
 * Toggles a credits panel by touch: a tap on the button shows the box, and a tap outside the box
 * hides it. The finger must be lifted between taps, so each touch toggles the panel only once.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	public GUITexture CreditsButton;
	public GUITexture CreditsBox;


	private bool creditsOn = false;
	private bool fingerwasreleased = false;

	// Update is called once per frame
	void Update () {
		if(Input.touches.Length > 0  && CreditsButton.HitTest(Input.touches[0].position) && creditsOn==false && fingerwasreleased == true)
		{
			creditsOn = true;
			CreditsBox.enabled = true;
			fingerwasreleased = false;
		}

		if (Input.touches.Length > 0  && CreditsBox.HitTest(Input.touches[0].position)==false && creditsOn == true && fingerwasreleased == true)
		{
			creditsOn = false;
			CreditsBox.enabled = false;
			fingerwasreleased = false;
		}

		if(Input.touches.Length == 0)
		{
			fingerwasreleased = true;
		}
	
	}

}

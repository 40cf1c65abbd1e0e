/*
 * Runs a settings panel that opens and closes by touch like the other menu panels and holds two
 * saved options in PlayerPrefs. The first is the PlayGames key, toggled by a checkbox and mirrored
 * in the static PlayGamesEnabled. The second is Sensitivity, stepped between 1 and 9 by two arrows
 * and read by EmptyMovement to scale tilt steering. A finger-lift flag makes each touch count
 * once.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public GUITexture SettingsButton;
	public GUITexture Settingsbox;
	private bool settingsOn = false;
	private bool fingerwasreleased = false;
	public static bool PlayGamesEnabled = true;
	public Texture Unchecked;
	public Texture Checked;
	public GUIText EnablePlayGames;
	public GUITexture EnablePlayGamesBox;
	public GUIText Sensitivity;
	public GUITexture SensLeft;
	public GUITexture SensRight;
	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts with
		// PlayGamesEnabled false.
		if (PlayerPrefs.GetInt("PlayGames") == 0) {
			PlayGamesEnabled = false;
		}
		if (PlayerPrefs.GetInt("PlayGames") == 1) {
			PlayGamesEnabled = true;
		}
		if(PlayerPrefs.GetInt("PlayGames")==0) {
			PlayerPrefs.SetInt("PlayGames", 0);
		}
		// 0 is never a valid step, so it marks an unset value and is replaced by the default 3.
		if (PlayerPrefs.GetInt ("Sensitivity") == 0) {
			PlayerPrefs.SetInt("Sensitivity", 3);
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touches.Length > 0  && SettingsButton.HitTest(Input.touches[0].position) && settingsOn==false && fingerwasreleased == true)
		{
			settingsOn = true;
			Settingsbox.enabled = true;
			EnablePlayGames.enabled = true;
			EnablePlayGamesBox.enabled = true;
			Sensitivity.enabled = true;
			SensLeft.enabled = true;
			SensRight.enabled = true;
			fingerwasreleased = false;
		}
		
		if (Input.touches.Length > 0  && Settingsbox.HitTest(Input.touches[0].position)==false && settingsOn == true && fingerwasreleased == true)
		{
			settingsOn = false;
			Settingsbox.enabled = false;
			EnablePlayGames.enabled = false;
			EnablePlayGamesBox.enabled = false;
			Sensitivity.enabled = false;
			SensLeft.enabled = false;
			SensRight.enabled = false;
			fingerwasreleased = false;
		}
		
		if(Input.touches.Length == 0)
		{
			fingerwasreleased = true;
		}

		if (Input.touches.Length > 0 && EnablePlayGamesBox.HitTest (Input.touches [0].position) && PlayGamesEnabled == false && fingerwasreleased == true) {
			PlayerPrefs.SetInt("PlayGames", 1);
			PlayGamesEnabled = true;
			fingerwasreleased = false;
		} 

		// The block above clears fingerwasreleased, so one tap cannot flip the option and then
		// flip it back in the same frame.
		if (Input.touches.Length > 0 && EnablePlayGamesBox.HitTest (Input.touches [0].position) && PlayGamesEnabled == true && fingerwasreleased == true) {
			PlayerPrefs.SetInt("PlayGames", 0);
			PlayGamesEnabled = false;
			fingerwasreleased = false;
		} 

		if (PlayGamesEnabled == false) {
			EnablePlayGamesBox.texture = Checked;
		}
		
		if (PlayGamesEnabled == true) {
			EnablePlayGamesBox.texture = Unchecked;
		}

		// Steps stop at 1 and 9, which in EmptyMovement gives a steering factor from 7.5 to 19.5.
		if (Input.touches.Length > 0 && SensLeft.HitTest (Input.touches [0].position) && fingerwasreleased == true && PlayerPrefs.GetInt("Sensitivity") != 1) {
			PlayerPrefs.SetInt("Sensitivity", PlayerPrefs.GetInt("Sensitivity") -1);
			fingerwasreleased = false;
		}

		if (Input.touches.Length > 0 && SensRight.HitTest (Input.touches [0].position) && fingerwasreleased == true && PlayerPrefs.GetInt("Sensitivity") != 9) {
			PlayerPrefs.SetInt("Sensitivity", PlayerPrefs.GetInt("Sensitivity") +1);
			fingerwasreleased = false;
		}

		Sensitivity.text = "Sensitivity:" + PlayerPrefs.GetInt ("Sensitivity").ToString("0");
	}
}

/*
 * Toggles a highscore panel by touch and uses a finger-lift flag so each touch acts once. Opening
 * the panel shows the stored highscore with two decimals and reports it to the social leaderboard
 * as a whole number. A tap on the online button while the panel is open shows the leaderboard UI.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class Highscore : MonoBehaviour {

	public GUITexture CreditsButton;
	public GUITexture CreditsBox;
	public GUIText HighscoreText;
	public GUITexture OnlineHighscores;

	private bool highscoreOn = false;
	private bool fingerwasreleased = false;

	void Update () {
		if(Input.touches.Length > 0  && CreditsButton.HitTest(Input.touches[0].position) && highscoreOn==false && fingerwasreleased == true)
		{
			highscoreOn = true;
			CreditsBox.enabled = true;
			HighscoreText.enabled = true;
			// A stored 12.345 is shown here as 12.35 but is reported as 12.
			HighscoreText.text = "Your Highscore: " + PlayerPrefs.GetFloat("Highscore").ToString("0.00");
			fingerwasreleased = false;
			OnlineHighscores.enabled = true;
			Social.ReportScore((long) PlayerPrefs.GetFloat("Highscore"), "LEADERBOARD_ID", success => {});
		}
		
		if (Input.touches.Length > 0  && CreditsBox.HitTest(Input.touches[0].position)==false && highscoreOn == true && fingerwasreleased == true)
		{
			highscoreOn = false;
			CreditsBox.enabled = false;
			HighscoreText.enabled = false;
			fingerwasreleased = false;
			OnlineHighscores.enabled = false;
		}
		
		if(Input.touches.Length == 0)
		{
			fingerwasreleased = true;
		}

		if (Input.touches.Length > 0  && OnlineHighscores.HitTest(Input.touches[0].position) && highscoreOn == true && fingerwasreleased == true) {
			Social.ShowLeaderboardUI();
			fingerwasreleased = false;
		}
		
	}

}

using UnityEngine;

public class Score : MonoBehaviour {

	public float Zeit = 0;

	// Update is called once per frame
	void Update () {
		Zeit += Time.deltaTime;
		// The best time is saved for the Highscore panel of the menu.
		if (Zeit > PlayerPrefs.GetFloat("Highscore")) {
			PlayerPrefs.SetFloat("Highscore", Zeit);
		}
	}
}

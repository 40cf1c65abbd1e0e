using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that the game's start builds, with the commands it reads.
/// </summary>
public class GameTests {

	public GameTests () {
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.time = 0;
		Application.isPlaying = true;
		Social.Active = new Local();
		BellevexArmature.idle = true;
		BellevexArmature.sliding = false;
		BellevexArmature.SlideState = 0;
		Settings.PlayGamesEnabled = true;
	}

	static void Play (params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	static GameObject Find (string name) {
		return Scene.objects.Find(o => o.name == name);
	}

	[Fact]
	public void RunTimeGrowsAndIsSavedAsHighscore () {
		Play("scene Scene 1", "frames 60");
		float zeit = Find("Spieler").GetComponent<Score>().Zeit;
		Assert.Equal(1f, zeit, 3);
		Assert.Equal(zeit, PlayerPrefs.GetFloat("Highscore"));
		Play("frames 60");
		Assert.Equal(2f, PlayerPrefs.GetFloat("Highscore"), 3);
		Play("scene Scene 1", "frames 60");
		Assert.Equal(2f, PlayerPrefs.GetFloat("Highscore"), 3);
	}
}

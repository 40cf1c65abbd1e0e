/*
 * Drives the game through Program.Run with the same text commands it reads from standard input,
 * then checks Scene.objects, PlayerPrefs, Social.Active and the scripts' static fields. That state
 * is static and outlives each test, so the constructor resets it and parallel runs are turned off.
 * Touch positions are picked inside the rectangles that Program gives each box, and presses are
 * built from touch, frames and release so the scripts see a finger go down and come up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that the game's start builds, with the commands it reads.
/// </summary>
public class GameTests {

	const string Riding = "Armature|Bellevex Fahren";

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one and undoes what the
	/// last test left in the engine's and the scripts' statics.
	/// </summary>
	public GameTests () {
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		// Destroy deadlines are counted from Time.time, so it restarts at zero.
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

	/// <summary>
	/// A fresh press: the finger comes down for a frame and is lifted for one.
	/// </summary>
	static void Press (int x, int y) {
		// Each press costs two frames and leaves no finger down, so the next press is fresh again.
		Play("touch " + x + " " + y, "frames 1", "release", "frames 1");
	}

	static GameObject Find (string name) {
		return Scene.objects.Find(o => o.name == name);
	}

	static bool On (string name) {
		return Find(name).GetComponent<GUITexture>().enabled;
	}

	[Fact]
	public void PlayButtonLoadsScene1 () {
		Play("scene Menu", "touch 50 50", "frames 1");
		Assert.Equal("Scene 1", Application.loadedLevelName);
		Assert.NotNull(Find("Spieler"));
	}

	[Fact]
	public void TutorialButtonLoadsTutorial () {
		Play("scene Menu", "touch 170 50", "frames 1");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		// Load builds nothing for "Tutorial", so the scene is empty after the frame.
		Assert.Empty(Scene.objects);
	}

	[Fact]
	public void ShopButtonLoadsShop () {
		Play("scene Menu", "touch 290 50", "frames 1");
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void QuitButtonQuits () {
		Play("scene Menu", "touch 410 50", "frames 1");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void CreditsOpenOnPressAndCloseOnPressOutside () {
		Play("scene Menu", "frames 1");
		Press(550, 50);
		Assert.True(On("Credits Box"));
		// (1100, 300) is right of every box; the widest panel ends at x 960.
		Press(1100, 300);
		Assert.False(On("Credits Box"));
	}

	[Fact]
	public void PanelsOpenAndCloseOnlyOnAFreshPress () {
		foreach (var (x, box) in new[] { (550, "Credits Box"), (650, "Highscore Box"), (790, "Settings Box") }) {
			// The finger is already down in the first frame after the menu is built, so holding it
			// opens nothing. Moving it with a second touch and no release counts as still held,
			// which leaves the panel open.
			Play("scene Menu", "touch " + x + " 50", "frames 2");
			Assert.False(On(box));
			Play("release", "frames 1", "touch " + x + " 50", "frames 1", "touch 1100 300", "frames 1");
			Assert.True(On(box));
			Play("release", "frames 1");
			Press(1100, 300);
			Assert.False(On(box));
		}
	}

	[Fact]
	public void HighscorePanelShowsAndReportsTheSavedBest () {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		PlayerPrefs.SetFloat("Highscore", 12.5f);
		Play("scene Menu", "frames 1");
		Press(650, 50);
		// The saved 12.5 is expected with two decimals here and as 12 on the leaderboard.
		Assert.Equal("Your Highscore: 12.50", Find("Highscore Text").GetComponent<GUIText>().text);
		Assert.True(On("Online Highscores"));
		Press(1100, 300);
		// With the panel closed, touching where Online Highscores lies must show no leaderboard. A
		// touch held for three frames must show it just once.
		Press(450, 150);
		Assert.DoesNotContain("leaderboard", output.ToString());
		Press(650, 50);
		Play("touch 450 150", "frames 3");
		Assert.Single(output.ToString().Split('\n'), l => l == "leaderboard LEADERBOARD_ID: 12");
	}

	[Fact]
	public void SettingsPanelRaisesTheSensitivity () {
		Play("scene Menu", "frames 1");
		Press(790, 50);
		Assert.True(On("Sensitivity Right"));
		Press(910, 150);
		// Sensitivity starts at 3, so one press on the right arrow gives 4.
		Assert.Equal(4, PlayerPrefs.GetInt("Sensitivity"));
		Assert.Equal("Sensitivity:4", Find("Sensitivity").GetComponent<GUIText>().text);
	}

	[Fact]
	public void SensitivityStartsAt3AndStaysWithin1And9 () {
		Play("scene Menu", "frames 1");
		Assert.Equal(3, PlayerPrefs.GetInt("Sensitivity"));
		// Ten presses each way go past both bounds, and the value outlives a reload because it
		// lives in PlayerPrefs.
		for (int i = 0; i < 10; i++) Press(710, 150);
		Assert.Equal(1, PlayerPrefs.GetInt("Sensitivity"));
		for (int i = 0; i < 10; i++) Press(910, 150);
		Assert.Equal(9, PlayerPrefs.GetInt("Sensitivity"));
		Play("scene Menu", "frames 1");
		Assert.Equal(9, PlayerPrefs.GetInt("Sensitivity"));
	}

	[Fact]
	public void PlayGamesCheckBoxTogglesThePrefAndItsTexture () {
		Play("scene Menu", "frames 1");
		Assert.Equal("Checked", Find("Play Games Box").GetComponent<GUITexture>().texture.name);
		// An unset pref reads as 0, which shows as Checked; each press flips it.
		Press(700, 400);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayGames"));
		Assert.Equal("Unchecked", Find("Play Games Box").GetComponent<GUITexture>().texture.name);
		Press(700, 400);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayGames"));
		Assert.Equal("Checked", Find("Play Games Box").GetComponent<GUITexture>().texture.name);
		Play("pref PlayGames 1", "scene Menu", "frames 1");
		Assert.Equal("Unchecked", Find("Play Games Box").GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void PlayGamesSignsInOnlyWhenItsPrefIs0 () {
		StringWriter log = new StringWriter();
		// Debug.Log writes to standard error, so this captures the log; only the sign-in with the
		// pref at 0 may log anything.
		Console.SetError(log);
		Play("pref PlayGames 1", "scene Menu", "frames 1");
		Assert.IsType<Local>(Social.Active);
		Play("pref PlayGames 0", "scene Menu", "frames 1");
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.Equal("success", log.ToString().Trim());
	}

	[Fact]
	public void CoinsShowTheCoinsPref () {
		Play("pref Coins 42", "scene Menu", "frames 1");
		Assert.Equal("42", Find("Coins").GetComponent<GUIText>().text);
	}

	[Fact]
	public void ChosenHatIsShown () {
		Play("pref HatID 2", "scene Scene 1", "frames 1");
		Assert.False(Find("Hat 0").renderer.enabled);
		Assert.True(Find("Hat 2").renderer.enabled);
	}

	[Fact]
	public void TiltSteersScaledBySensitivityAndClamped () {
		// A small tilt is expected to give x 1.05 and a roll of -3. A strong negative tilt pins
		// them at -3 and 20.
		Play("pref Sensitivity 3", "scene Scene 1", "tilt 0.13", "frames 1");
		Transform steering = Find("Empty Movement").transform;
		Assert.Equal(1.05f, steering.position.x, 3);
		Assert.Equal(-3f, steering.eulerAngles.z, 3);
		Play("tilt -1.3", "frames 1");
		Assert.Equal(-3f, steering.position.x);
		Assert.Equal(20f, steering.eulerAngles.z);
	}

	[Fact]
	public void TiltMovesBetweenThePoses () {
		Play("scene Scene 1", "tilt 0.25", "frames 1");
		Assert.Equal(1.415f, Find("New Empty M").transform.position.x, 3);
		Play("tilt -2", "frames 1");
		Assert.Equal(-2.83f, Find("New Empty M").transform.position.x, 3);
	}

	[Fact]
	public void CameraFollowsThePlayer () {
		Play("scene Scene 1", "frames 1");
		Find("Spieler").transform.position = new Vector3(1, 2, 50);
		// Vector3 has no Equals override, so the assertion compares its three floats field by
		// field.
		Play("frames 1");
		Assert.Equal(new Vector3(0, 5, 44), Find("Kamera").transform.position);
	}

	[Fact]
	public void SwipeDownSlidesInIdlesWhileHeldAndOutOnRelease () {
		Play("scene Scene 1", "frames 1");
		Animation animation = Find("Armature").GetComponent<Animation>();
		Assert.Equal(Riding, animation.clip);
		// The finger moves from y 300 to 200, a swipe down. Slide in lasts 30 frames, so after 40
		// frames the idle clip is expected; after release, slide out ends and the ride comes back.
		Play("touch 400 300", "frames 1", "touch 400 200", "frames 1");
		Assert.Equal("Armature|Bellevex Slide in", animation.clip);
		Play("frames 40");
		Assert.Equal("Armature|Bellevex Slide Idle", animation.clip);
		Play("release", "frames 1");
		Assert.Equal("Armature|Bellevex Slide Out", animation.clip);
		Play("frames 40");
		Assert.Equal(Riding, animation.clip);
	}

	[Fact]
	public void NoSlideOnAShortSwipeOrWhilePaused () {
		Play("scene Scene 1", "frames 1", "touch 400 300", "frames 1", "touch 400 292", "frames 1");
		Assert.Equal(0, BellevexArmature.SlideState);
		// With timeScale 0 every deltaTime is 0, and even a 100-pixel swipe must not start a
		// slide.
		Time.timeScale = 0;
		Play("release", "frames 1", "touch 400 300", "frames 1", "touch 400 200", "frames 1");
		Assert.Equal(0, BellevexArmature.SlideState);
		Assert.Equal(Riding, Find("Armature").GetComponent<Animation>().clip);
	}

	[Fact]
	public void EraserBringsPiecesBackPanelsTimesTenFurtherOn () {
		Play("scene Scene 1", "frames 1");
		foreach (var (tag, yaw) in new[] { ("Pattern", 0f), ("Haus L", 90f), ("Haus R", 270f) }) {
			// Instantiate appends its clone last, so the last object is the piece brought back: z
			// 100 + 8 panels × 10 = 180, turned by the prefab's yaw.
			Play("hit " + tag + " 100");
			GameObject piece = Scene.objects[Scene.objects.Count - 1];
			Assert.Equal(tag, piece.tag);
			Assert.Equal(180f, piece.transform.position.z);
			Assert.Equal(yaw, piece.transform.eulerAngles.y);
		}
		// Within 125 frames the hit pieces, named by their tags, are expected gone while their
		// clones stay.
		Play("frames 125");
		Assert.Null(Find("Pattern"));
		Assert.Null(Find("Haus L"));
		Assert.Null(Find("Haus R"));
		Assert.Equal(3, Scene.objects.Count(o => o.name.EndsWith("(Clone)")));
	}

	[Fact]
	public void SidewalksAreMovedNotReplaced () {
		// A sidewalk hit at z 20 is expected at 100, 80 further on, and still under its own name
		// instead of a clone's.
		Play("scene Scene 1", "hit Sidewalk 20", "frames 125");
		GameObject sidewalk = Scene.objects[Scene.objects.Count - 1];
		Assert.Equal("Sidewalk", sidewalk.name);
		Assert.Equal(100f, sidewalk.transform.position.z);
	}

	/// <summary>
	/// The patterns that 400 hits bring back while the run's time is zeit.
	/// </summary>
	static List<int> Draws (float zeit) {
		// The frame starts the scripts; Score adds 1/60 s, so the draws see zeit + 1/60.
		Find("Spieler").GetComponent<Score>().Zeit = zeit;
		Play("frames 1");
		List<int> draws = new List<int>();
		for (int i = 0; i < 400; i++) {
			Play("hit Pattern 0");
			// A clone is named like "Pattern 3(Clone)", and character 8 minus '0' gives the index
			// 0 to 9.
			draws.Add(Scene.objects[Scene.objects.Count - 1].name[8] - '0');
		}
		return draws;
	}

	static IEnumerable<int> AfterSevenOrEight (List<int> draws) {
		return draws.Where((b, i) => i > 0 && (draws[i - 1] == 7 || draws[i - 1] == 8));
	}

	[Fact]
	public void PatternChoiceWidensWithZeitAndFallsBackAfter7Or8 () {
		Play("scene Scene 1");
		// The expected pool grows with the run's time: indices 0 to 3 at zeit 0, up to 4 at 60, 6
		// at 100, 8 at 200 and all ten at 300.
		foreach (var (zeit, count) in new[] { (0f, 4), (60f, 5), (100f, 7), (200f, 9), (300f, 10) }) {
			Assert.Equal(Enumerable.Range(0, count), Draws(zeit).Distinct().OrderBy(b => b));
		}
		// At zeit 300 a draw after pattern 7 or 8 must stay below 6; at 500 such a draw may be 6
		// or higher.
		Assert.All(AfterSevenOrEight(Draws(300)), b => Assert.True(b < 6));
		Assert.Contains(AfterSevenOrEight(Draws(500)), b => b >= 6);
	}

	[Fact]
	public void RunTimeGrowsAndIsSavedAsHighscore () {
		// Sixty frames of 1/60 s make Zeit 1. A reload builds a new Score from 0, so after another
		// 60 frames 1 < 2 and the saved best stays 2.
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

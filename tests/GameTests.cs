/*
 * Drives the game scripts through PlayerLoop with xUnit. Each test class constructor resets all
 * static engine state, loads a scene by name and then builds that scene's objects through Scenes.
 * Each test advances time only by calling Frame with a number of seconds. Clicks, triggers and
 * collisions are faked through Input and SendMessage. Results are read back from PlayerPrefs, the
 * loaded level name, the scene list, AdsTest.requests and the materials that Graphics.Blit
 * records.
 */
using System;
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using static AdsTest;
using static Scenes;
using static UnityEngine.Application;
using static UnityEngine.PlayerLoop;
using static UnityEngine.PlayerPrefs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	private readonly MainMenu menu;

	public MenuTests()
	{
		Reset();
		requests.Clear();
		// The menu is built after Load because the load's frame clears the scene.
		Load("Main Menu");
		menu = Menu();
	}

	[Fact]
	public void OpeningPromptsForARatingOnce()
	{
		SetInt("RateUs", 1);
		// The zero-second frame only runs Start, which should ask for the ad network and then for
		// a rating and clear the RateUs flag.
		Frame(0f);
		Equal(new[] { "LoadAdnetwork", "RateUs" }, requests);
		Equal(0, GetInt("RateUs"));
	}

	[Fact]
	public void PlayLoadsVehicleSelection()
	{
		Click(menu.playButton);
		Equal("Vehicle Selection", loadedLevelName);
	}

	[Fact]
	public void MoreAppsShowsAnAdAndTheExitDialog()
	{
		Click(menu.moreappsButton);
		False(menu.playButton.activeSelf || menu.moreappsButton.activeSelf || menu.feedbackButton.activeSelf);
		// Halfway through the slide the dialog must be off its target, and at the full time
		// exactly on it.
		Slides(-9.61f, 1f);
		// Index 1 because Start's ad-network request always comes first, as the test with the
		// empty click shows with a count of one.
		Equal("LoadAdmobIntertitial", requests[1]);
	}

	[Fact]
	public void FeedbackOpensMoreApps()
	{
		Click(menu.feedbackButton);
		Equal("MoreApps", requests[1]);
	}

	[Fact]
	public void YesQuits()
	{
		Click(menu.exitDialogYesButton);
		True(quit);
	}

	[Fact]
	public void NoHidesTheExitDialog()
	{
		Click(menu.moreappsButton);
		// One second lets the slide-in finish before No is pressed.
		Frame(1f);
		Click(menu.exitDialogNoButton);
		True(menu.playButton.activeSelf && menu.moreappsButton.activeSelf && menu.feedbackButton.activeSelf);
		Slides(-15f, 0.5f);
	}

	[Fact]
	public void EscapeShowsTheExitDialog()
	{
		Input.down.Add(KeyCode.Escape);
		Frame(0f);
		// The key counts as down for one frame only; left in the set, every later frame would see
		// Escape again.
		Input.down.Clear();
		True(menu.trans.activeSelf);
		Slides(-10f, 1f);
	}

	[Fact]
	public void AReleaseOffTheButtonsDoesNothing()
	{
		// A fresh object sits at the origin with no collider, and the buttons sit at x 1 to 5, so
		// the raycast finds nothing.
		Click(new GameObject("Empty space"));
		True(loadedLevelName == "Main Menu" && requests.Count == 1);
	}

	private void Slides(float y, float seconds)
	{
		Frame(seconds / 2f);
		NotEqual(y, menu.exitDialog.transform.position.y);
		Frame(seconds / 2f);
		Equal(y, menu.exitDialog.transform.position.y);
	}
}

public class LevelTests
{
	private readonly ManagerScript level;

	public LevelTests()
	{
		Reset();
		Load("Level 1");
		level = Level();
	}

	[Fact]
	public void StartShowsTheChosenCarAndTheTargetForTwoSeconds()
	{
		SetInt("Vehicle", 2);
		// Starting with time stopped checks that Start sets timeScale back to 1.
		Time.timeScale = 0f;
		Frame(0f);
		True(Time.timeScale == 1f && GetInt("RateUs") == 1 && level.pop.text == "Target 3");
		True(!level.Car1.activeSelf && level.Car2.activeSelf && !level.Car3.activeSelf);
		Frame(1.5f);
		True(level.popup.activeSelf);
		Frame(0.5f);
		False(level.popup.activeSelf || level.pop.gameObject.activeSelf);
	}

	[Fact]
	public void ACoinScoresFiveAndGoes()
	{
		// A first frame runs Start before any trigger arrives.
		Frame(1f);
		GameObject coin = Trigger("coin");
		// The Rock trigger must score nothing: the 5 comes from the coin alone.
		Trigger("Rock");
		Frame(1f);
		Equal("Score 5 Coin Got 1", level.scorebar.text + " " + level.Coin.text);
		Single(level.Car1.GetComponent<AudioSource>().played);
		DoesNotContain(coin, scene);
	}

	[Fact]
	public void ABonusObjectScoresTenAndGoesASecondLater()
	{
		GameObject bonus = Collide("Object");
		Frame(0.5f);
		True(level.score == 10 && scene.Contains(bonus));
		Frame(0.5f);
		DoesNotContain(bonus, scene);
	}

	[Fact]
	public void TheCountdownEndsTheRunAtZero()
	{
		// After one second 1.5 remains, shown as 1; the next second passes zero.
		level.time = 2.5f;
		Frame(1f);
		Equal("1", level.timebar.text);
		Frame(1f);
		AssertGameOver("Crash");
		Equal(2, GetInt("Level"));
	}

	[Fact]
	public void ReachingTheTargetAddsTheScoreToTheTotalEarning()
	{
		SetInt("SetScore", 100);
		Frame(1f);
		Collide("Object");
		Trigger("coin");
		Trigger("coin");
		Trigger("coin");
		Frame(1f);
		AssertGameOver("LevelComplete");
		// The object's 10 plus three coins at 5 make 25, and 100 + 25 gives the TotalEarning of
		// 125.
		Equal(new[] { 25, 68, 125 }, new[] { GetInt("Levels"), GetInt("Time"), GetInt("TotalEarning") });
	}

	[Fact]
	public void PauseFreezesTheLevelUntilResumeRestartOrMenu()
	{
		GameObject[] panels = { level.restart, level.resume, level.background, level.menu };
		Frame(1f);
		level.Pause();
		// Five paused seconds leave the timer at 69, the value after the single unpaused second.
		Frame(5f);
		True(level.timebar.text == "69" && level.popup.activeSelf && Array.TrueForAll(panels, panel => panel.activeSelf) && !level.pause.activeSelf);
		level.Resume();
		True(Time.timeScale == 1f && Array.TrueForAll(panels, panel => !panel.activeSelf) && level.pause.activeSelf);
		level.Pause();
		level.RestartLevel();
		Frame(0f);
		// The scene stays empty because a level load clears it and nothing here rebuilds the
		// level.
		True(scene.Count == 0 && loadedLevelName == "Level 1" && Time.timeScale == 1f);
		level.BackTOMainMenu();
		Frame(0f);
		Equal("Main Menu", loadedLevelName);
	}

	[Fact]
	public void CrashingIntoTheWaterEndsTheRunThreeSecondsLater()
	{
		Collide("Rock");
		Frame(3.5f);
		Collide("Daylight Simple Water");
		// The run ends three seconds after the water hit: not at 2.5, but by 3.
		Frame(2.5f);
		Equal("", GetString("GameOver"));
		Frame(0.5f);
		AssertGameOver("Crash");
	}

	[Fact]
	public void FloatingPushesTheCarUpThenEndsTheRunFiveSecondsLater()
	{
		Rigidbody body = level.Car1.GetComponent<Rigidbody>();
		Trigger("Puddle");
		Frame(5.5f);
		Equal(0f, body.drag);
		// The tag is what counts: the untagged Puddle left drag at 0.
		Trigger("Lake", "water");
		Frame(4.5f);
		True(body.drag == 5f && body.velocity.y > 0f && GetString("GameOver") == "");
		Frame(0.5f);
		AssertGameOver("Crash");
		Equal(2, GetInt("Level"));
	}

	private GameObject Trigger(string name, string tag = null)
	{
		GameObject other = new GameObject(name) { tag = tag };
		level.Car1.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
		return other;
	}

	private GameObject Collide(string name)
	{
		GameObject other = new GameObject(name);
		level.Car1.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		return other;
	}

	private static void AssertGameOver(string reason)
	{
		Equal("Game Over " + reason, loadedLevelName + " " + GetString("GameOver"));
	}
}

public class ImageEffectTests
{
	[Fact]
	public void SepiaToneDrawsThroughOneMaterialFromItsShader()
	{
		SepiaToneEffect sepia = new GameObject("Camera").AddComponent<SepiaToneEffect>();
		sepia.shader = new Shader();
		Material material = Render(sepia);
		// Rendering twice must reuse one cached material made from the shader.
		True(material.shader == sepia.shader && material == Render(sepia));
	}

	[Fact]
	public void TwirlAndVortexDrawWithTheirAngleCenterAndRadius()
	{
		TwirlEffect twirl = new GameObject("Camera").AddComponent<TwirlEffect>();
		twirl.angle = 90f;
		// RenderDistortion turns degrees into radians: 90 * π / 180 = π/2.
		AssertDistortion(Render(twirl), Math.PI / 2, 0.3f);
		AssertDistortion(Render(new GameObject("Camera").AddComponent<VortexEffect>()), 50 * Math.PI / 180, 0.4f);
	}

	private static Material Render(ImageEffectBase effect)
	{
		RenderTexture source = new RenderTexture(), destination = new RenderTexture();
		Call(effect, "OnRenderImage", source, destination);
		Same(source, destination.drawnFrom);
		return destination.drawnWith;
	}

	private static void AssertDistortion(Material material, double radians, float radius)
	{
		// Compared to five decimal places because the angle is stored as a float.
		Equal(radians, (float)material.values["_Angle"], 5);
		Equal(new Vector2(0.5f, 0.5f), material.values["_Center"]);
		Equal(new Vector2(radius, radius), material.values["_Radius"]);
	}
}

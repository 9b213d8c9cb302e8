/*
 * Drives the game end to end through text commands, one scenario per test, and checks the
 * resulting scene objects, static game state and console output. The constructor gives each test a
 * fresh start: it captures console output, points saved data at a new temporary folder, clears the
 * static ads instance and boots the game. Helpers send taps, waits and other commands to
 * Program.Do in order, look objects up by name, and step frames until a condition holds. Several
 * tests reboot in mid-test without changing the data folder, so anything saved earlier in that
 * test must survive the restart.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One test a job, played through the example as a user plays it. The engine's state is static, so
// the tests stay in this one class, which xunit runs one at a time, each from a fresh start.
public class Jobs {
	/// <summary>
	/// Collects everything written to the console from the constructor on, so the ads test can
	/// count handler names in it.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public Jobs() {
		Console.SetOut(log);
		// A new random folder per test keeps saved settings from one test out of the next.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// The instance is static and would otherwise carry over from the previous test into this
		// boot.
		AdsManager.Instance = null;
		Program.Boot();
	}

	static void Do(params string[] lines) {
		foreach (string line in lines)
			Program.Do(line);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	/// <summary>
	/// This checks only whether the renderer is enabled, so a hidden object is still found and
	/// reports false rather than being missing.
	/// </summary>
	static bool Shown(string name) { return Find(name).GetComponent<Renderer>().enabled; }

	/// <summary>
	/// This gives up after 5000 frames without failing, so the caller's next assertion is what
	/// catches a condition that never came true.
	/// </summary>
	static void Until(Func<bool> done) {
		for (int i = 0; i < 5000 && !done(); i++)
			PlayerLoop.Frame();
	}

	// From the garage through the level menu to Level_2, with the given taps there.
	static void Race(params string[] levelTaps) {
		Do("tap PlayBtn", "tap Lvl2Btn");
		Do(levelTaps);
		Do("tap PlayBtn");
	}

	[Fact]
	public void GarageArrowsRebuildThePreviewCarWrappingRoundAndPlayKeepsIt() {
		// Starting from the default, Dwn1 and Dwn2 select car3_3; one Up1 and two Up2 taps then
		// land on car2_0, which wraps past the start of the list.
		Do("tap Dwn1Btn", "tap Dwn2Btn");
		Assert.Equal("car3_3", Garage.selected_car.name);
		Assert.Equal(Garage.selected_car.renderer.material.color, Find("car").transform.renderer.material.color);
		Do("tap Up1Btn", "tap Up2Btn", "tap Up2Btn");
		Assert.Equal("car2_0", Garage.selected_car.name);
		// A single MoveCar under the garage shows that the old preview car is replaced, not
		// stacked.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Garage>()[0].GetComponentsInChildren<MoveCar>());
		Do("tap PlayBtn");
		Assert.Equal("Levels", Application.loadedLevelName);
		Assert.Equal("car2_0", Garage.selected_car.name);
	}

	[Fact]
	public void LevelMenuTicksTheTrackKeepsCountsInRangeAndPlayLoadsIt() {
		Do("tap PlayBtn", "tap Lvl1Btn");
		Assert.Equal("Level_Hell", Track.lvl_name);
		Assert.True(Shown("Lvl1Tick"));
		Assert.False(Shown("Lvl2Tick"));
		// The track that is not chosen is dimmed to a red value of 0.7.
		Assert.Equal(0.7f, Find("Lvl2Btn").transform.renderer.material.color.r);
		// These taps push the counts past their floors, which hold at 2 players and 1 lap; forty
		// Up1 taps then stop at the ceiling of 40.
		Do("tap Dwn1Btn", "tap Dwn2Btn", "tap Dwn2Btn", "tap Dwn2Btn");
		Assert.Equal("2", Text("PlayersText"));
		Assert.Equal("1", Text("LapsText"));
		for (int i = 0; i < 40; i++)
			Do("tap Up1Btn");
		Assert.Equal("40", Text("PlayersText"));
		Do("tap PlayBtn");
		Assert.Equal(1, Track.loop_count);
		// Forty players give 39 bot types, because the player fills one slot.
		Assert.Equal(39, Track.bots_type.Count);
		Assert.Equal("Level_Hell", Application.loadedLevelName);
	}

	[Fact]
	public void RaceStartsWithTheGarageCarBotsMusicAndCountdown() {
		Race("tap Up1Btn");
		Do("wait 0.1");
		Assert.Null(Find("car"));
		CarUI player = UnityEngine.Object.FindObjectOfType<CarUI>();
		Assert.Equal(Garage.selected_car.name + "(Clone)", player.name);
		Assert.Same(player.rigidbody, UnityEngine.Object.FindObjectOfType<CameraFollowCar>().target);
		// Subtracting the player's own MoveCar leaves the bot count.
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<MoveCar>().Length - 1);
		Assert.Equal("Track 5", MySounds.tracks.clip.name);
		Assert.True(MySounds.tracks.isPlaying);
		Assert.Equal("3", Text("CenterText"));
		// The countdown shows 3, then GO! after 3 seconds with the bots still disabled; they start
		// a second later, and the text clears after 3 more.
		Do("wait 3");
		Assert.Equal("GO!", Text("CenterText"));
		Assert.False(Find("bot(Clone)").GetComponent<CarBotAI>().enabled);
		Do("wait 1");
		Assert.True(InitCars.is_start);
		Assert.True(Find("bot(Clone)").GetComponent<CarBotAI>().enabled);
		Do("wait 3");
		Assert.Equal("", Text("CenterText"));
	}

	[Fact]
	public void OnScreenButtonsDriveThePlayersCar() {
		Race();
		Do("wait 1", "down MoveForward", "wait 1");
		Transform car = UnityEngine.Object.FindObjectOfType<CarUI>().transform;
		// After 2 seconds the countdown is still running, so holding forward has not moved the car
		// yet.
		Assert.Equal(0, car.position.z);
		Do("wait 4");
		Assert.True(car.position.z > 10);
		Do("up MoveForward", "down MoveRight", "wait 1");
		Assert.True(car.forward.x > 0.1f);
		Do("up MoveRight", "down MoveBack");
		Assert.Equal(-1, car.GetComponent<MoveCar>().vertical_axis);
		Do("up MoveBack");
		Assert.Equal(0, car.GetComponent<MoveCar>().vertical_axis);
		// Releasing MoveBack clears both the axis and the pressed flag.
		Assert.False(car.GetComponent<CarUI>().is_btn_back_pressed);
	}

	[Fact]
	public void DrivingTheChosenLapsWinsAndReturnsToMenu() {
		Race("tap Dwn2Btn", "tap Dwn2Btn");
		// Waiting 4.1 seconds gets past the countdown; the steering and throttle values then stay
		// fixed until the win text appears.
		Do("wait 4.1", "axis Horizontal -0.2546", "axis Vertical 1");
		Until(() => Text("BestText") != "");
		Assert.Equal("You win! Laps: 1", Text("BestText"));
		Assert.Equal("Level_2", Application.loadedLevelName);
		Do("wait 3");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BotsDriveRoundTheMarkers() {
		Race();
		Do("wait 14");
		Transform bot = Find("bot(Clone)").transform;
		// After 14 seconds the bot's next marker is no longer the first one, so it has moved on
		// along the route.
		Assert.NotEqual("Mark1", bot.GetComponent<MoveCar>().GetNextMark().name);
		Assert.InRange((bot.position - new Vector3(-100, 0, 0)).magnitude, 80, 120);
	}

	[Fact]
	public void SteeringModeIsSavedAndTheRaceShowsWheelAndTilt() {
		Assert.True(Shown("CtrlArrIcon"));
		Do("tap CtrlBtn");
		Assert.False(Shown("CtrlArrIcon"));
		Assert.True(Shown("CtrlRulIcon"));
		AdsManager.Instance = null;
		// Rebooting with the same data folder shows that the wheel setting was saved.
		Program.Boot();
		Assert.True(ControlSetting.control_by_wheel);
		Race();
		Do("tilt -0.3", "wait 0.1");
		Assert.NotNull(Find("MoveWheel"));
		Assert.Null(Find("MoveLeft"));
		// A tilt of -0.3 gives a horizontal axis of -0.6, to three decimal places.
		Assert.Equal(-0.6f, UnityEngine.Object.FindObjectOfType<CarUI>().GetComponent<MoveCar>().horizontal_axis, 3);
	}

	[Fact]
	public void SoundSettingsFitThePanelSaveAndApplyTheVolumes() {
		Do("load Settings");
		// The panel's x scale is 0.7 × 10 / 12, about 0.583.
		Assert.Equal(0.7f * 10 / 12, Find("SoundPanel").transform.localScale.x, 3);
		Do("slide MusicSlider 0.4");
		Assert.Equal(0.4f, MySounds.tracks.volume);
		Do("tap SoundBtn");
		Assert.Equal(0, MSound.volume);
		Do("tap MusicBtn");
		Assert.Equal(0, Find("MusicSlider").GetComponent<MSlider>().value);
		// Music is toggled off and back on, so after the reboot the music volume is 1 and only the
		// muted effects stay at 0.
		Do("tap MusicBtn", "tap BackBtn");
		Assert.Equal("Menu", Application.loadedLevelName);
		AdsManager.Instance = null;
		Program.Boot();
		Assert.Equal(1, MMusic.volume);
		Assert.Equal(0, MySounds.effects.volume);
		Do("load Settings", "key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BikeRidesTheSurfaceCountsLapsAndWinsOnTheFourthCrossing() {
		Do("load Bike");
		Transform bike = Find("bike").transform;
		Assert.Equal(0, bike.position.y, 3);
		Do("axis Horizontal 1", "wait 0.5");
		Assert.NotEqual(0, bike.forward.x, 2);
		// The first three finish crossings give lap 3/3, and the fourth wins.
		Do("hit bike track", "hit bike FinishMark", "hit bike FinishMark", "hit bike FinishMark");
		Assert.Equal("Current Lap: 3/3", Text("BestText"));
		Do("hit bike FinishMark");
		Assert.StartsWith("You win!", Text("BestText"));
	}

	[Fact]
	public void BikeCrashLosesInSlowMotionThenReturnsToMenu() {
		Do("load Bike", "hit bike wall");
		Assert.StartsWith("You lose!", Text("BestText"));
		// Slow motion at 0.05 is reset to 1 once the menu loads.
		Assert.Equal(0.05f, Time.timeScale);
		Assert.NotNull(Find("sparks(Clone)"));
		Do("wait 3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CameraTrailsThePlayersCar() {
		Race();
		Do("wait 4.1", "down MoveForward", "wait 3");
		Vector3 car = UnityEngine.Object.FindObjectOfType<CarUI>().transform.position;
		Transform camera = Find("Camera").transform;
		// The camera sits more than 5 units behind the car and above a height of 5, facing forward
		// along z.
		Assert.True(camera.position.z < car.z - 5 && camera.position.y > 5);
		Assert.True((car - camera.position).normalized.z > 0.5f && camera.forward.z > 0.5f);
	}

	[Fact]
	public void AdsShowTheBannerAndInterstitialsOnTimerPauseAndLoads() {
		// Splitting on a name gives one more piece than it has matches, so the count is the number
		// of pieces minus one.
		Assert.Equal(1, log.ToString().Split("HandleAdLoaded").Length - 1);
		Do("wait 31");
		Assert.Contains("HandleInterstitialOpened", log.ToString());
		Do("pause 1", "load Levels");
		// After the pause and the load, the opened count has reached 2.
		Assert.Equal(2, log.ToString().Split("HandleInterstitialOpened").Length - 1);
		Assert.Contains("Unity: DidShowAd", log.ToString());
		AdsManager.Instance.DisableAds();
		Do("load Settings");
		// With ads disabled, loading another scene shows no further interstitial.
		Assert.Equal(2, log.ToString().Split("HandleInterstitialOpened").Length - 1);
		AdsManager.Instance = null;
		// In a scene whose manager has ads turned off, no second banner load is logged.
		PlayerLoop.Build(delegate { new GameObject("AdsOff").AddComponent<AdsManager>().showAds = false; });
		Do("wait 0.1");
		Assert.Equal(1, log.ToString().Split("HandleAdLoaded").Length - 1);
	}

	[Fact]
	public void LightDimsAndRecovers() {
		Do("load Level_Hell");
		Light light = Find("Light").transform.light;
		float lowest = 1;
		// Samples intensity every 0.02 seconds for 5 seconds in total.
		for (int i = 0; i < 250; i++) {
			Do("wait 0.02");
			lowest = Math.Min(lowest, light.intensity);
		}
		Assert.InRange(lowest, 0.1f, 0.25f);
		Until(() => light.intensity >= 1);
		Assert.True(light.intensity >= 1);
	}

	[Fact]
	public void AnimatRotTurnsAtKofDegreesASecond() {
		Do("load Level_Hell", "wait 10");
		// After 10 seconds, forward.y matches -sin 30° to one decimal place.
		Assert.Equal(-Math.Sin(30 * Math.PI / 180), Find("Wheel").transform.forward.y, 1);
	}

	[Fact]
	public void FireBallFliesForwardWithItsSpreadAndGoesAfter50Seconds() {
		Do("load Level_Hell");
		Vector3 velocity = Find("FireBall").transform.rigidbody.velocity;
		Assert.Equal(50, velocity.z);
		Assert.InRange(velocity.x, -25, 25);
		Assert.InRange(velocity.y, -25, 25);
		Do("wait 49.9");
		Assert.NotNull(Find("FireBall"));
		Do("wait 0.1");
		// The ball is still present at 49.9 seconds and gone at 50.
		Assert.Null(Find("FireBall"));
	}

	[Fact]
	public void CameraLookAtFacesItsTarget() {
		Do("load Level_Hell", "wait 1");
		Transform watcher = Find("Watcher").transform;
		// A dot product of 1 between unit vectors means the watcher looks straight at the ball.
		Assert.Equal(1, System.Numerics.Vector3.Dot((Find("FireBall").transform.position - watcher.position).normalized, watcher.forward), 3);
	}

	[Fact]
	public void TestBuildsAOneTriangleMesh() {
		Do("load Level_Hell");
		Mesh mesh = Find("Triangle").GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { 0, 1, 2 }, mesh.triangles);
		Assert.Equal(3, mesh.vertices.Length);
		Assert.True(Shown("Triangle"));
	}
}

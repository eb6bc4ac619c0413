/*
 * Each test reaches buttons by their style name in what the last GUI pass drew, clicks their
 * centre through Player.Do, and reads results by name from Player.Observe or the engine's static
 * fields. A scene must have run a frame before Shows or Press, because GUI.drawn holds only the
 * latest OnGUI pass. Tests run one at a time because they all share that static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the scenes as the example joins them: the engine's state is static, so each test sets the
// PlayerPrefs and flags it relies on.
public class GameTests {
	/// <summary>
	/// Prefs are written before Player.Load so the scene's Start reads them, and the extra frame
	/// fills GUI.drawn for the first Press.
	/// </summary>
	static void Load (int scene, params (string key, int value)[] prefs) {
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt (key, value);
		}
		Player.Load (scene);
		Player.Frame ();
	}

	static bool Shows (string style) {
		return GUI.drawn.Any (d => d.what == "button " + style);
	}

	/// <summary>
	/// First throws when no such button was drawn, failing the test; the centre is truncated, so x
	/// 100 and width 51 click at 125. A click line runs two frames: the first handles the click,
	/// the second redraws the result.
	/// </summary>
	static void Press (string style) {
		Rect rect = GUI.drawn.First (d => d.what == "button " + style).rect;
		Assert.True (Player.Do ("click " + (int)(rect.x + rect.width / 2) + " " + (int)(rect.y + rect.height / 2)));
	}

	/// <summary>
	/// Values join in the order asked; a name Observe does not report throws KeyNotFoundException.
	/// </summary>
	static string States (params string[] names) {
		return string.Join (" ", names.Select (name => Player.Observe ()[name]));
	}

	[Fact]
	public void MainMenuPlaysExitsAndOpensLinks () {
		Load (0);
		// The click frame asks for scene 1, and the end of that same frame loads it.
		Press ("10");
		Assert.Equal (1, Application.loadedLevel);

		Load (0);
		Press ("9");
		Assert.False (Shows ("10"));
		Press ("8");
		Assert.True (Shows ("10"));
		Press ("11");
		Assert.Contains ("developer", Application.openedURL);
		Press ("12");
		Assert.Contains ("facebook.com/sharer", Application.openedURL);
		Press ("9");
		// The quit flag is static and never reset by loading, so it is cleared before checking
		// that button 7 sets it.
		Application.quit = false;
		Press ("7");
		Assert.True (Application.quit);
	}

	[Fact]
	public void SettingsSaveAndApplyMusicAndSound () {
		Load (0, ("music", 0), ("sound", 0));
		Press ("13");
		Press ("44");
		Press ("46");
		Assert.Equal ("1 1 off 0", States ("PlayerPrefs music", "PlayerPrefs sound", "musicobject", "AudioListener.volume"));

		// No prefs are passed, so the values saved just before still hold; PlayerPrefs lives as
		// long as the process.
		Load (0);
		Assert.Equal ("off 0", States ("musicobject", "AudioListener.volume"));
		Press ("13");
		Press ("45");
		Press ("47");
		Assert.Equal ("0 0 on 1", States ("PlayerPrefs music", "PlayerPrefs sound", "musicobject", "AudioListener.volume"));
	}

	[Fact]
	public void CarPickerStepsThroughCarsAndSavesTheChoice () {
		Load (1, ("Car", 3));
		// The saved car is 3, yet the picker starts on toyota1.
		Assert.Equal ("on off off", States ("toyota1", "toyota2", "e36"));
		Assert.False (Shows ("6"));
		Press ("5");
		Assert.Equal ("off on off", States ("toyota1", "toyota2", "e36"));
		Press ("5");
		Assert.Equal ("off off on", States ("toyota1", "toyota2", "e36"));
		Assert.False (Shows ("5"));
		Press ("6");
		Assert.Equal ("off on off", States ("toyota1", "toyota2", "e36"));
		Press ("4");
		// Stepping back to toyota2 stores 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("Car"));
		Assert.Equal (2, Application.loadedLevel);

		Load (1);
		Press ("3");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void SteeringPickerStoresOneModeAndDeselects () {
		// These static flags outlive scene loads and earlier tests, so each starts false here.
		controlls.Tilt = controlls.steering = controlls.arrows = false;
		Load (2, ("Controls", 0));
		Press ("23");
		Assert.Equal ("1 True False False", States ("PlayerPrefs Controls", "controlls.Tilt", "controlls.steering", "controlls.arrows"));
		Press ("25");
		Assert.Equal ("2 False True False", States ("PlayerPrefs Controls", "controlls.Tilt", "controlls.steering", "controlls.arrows"));
		Press ("27");
		Assert.Equal ("3 False False True", States ("PlayerPrefs Controls", "controlls.Tilt", "controlls.steering", "controlls.arrows"));
		Press ("26");
		// Deselecting clears the flag but leaves the stored pref at 3.
		Assert.Equal ("3 False False False", States ("PlayerPrefs Controls", "controlls.Tilt", "controlls.steering", "controlls.arrows"));
		Press ("4");
		Assert.Equal (3, Application.loadedLevel);

		Load (2);
		Press ("3");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RaceSceneAppliesSavedCarAndControls () {
		Load (3, ("Car", 3), ("Controls", 1));
		// Car 3 keeps only e36 and its camera on; car 0 leaves all six on.
		Assert.Equal ("off off on off off on", States ("toyota1", "toyota2", "e36", "camtoyota1", "camtoyota2", "came36"));
		Assert.Equal ("True False True False False", States ("k.useAccelerometerForSteer", "k.steeringWheelControl", "controlls.Tilt", "controlls.steering", "controlls.arrows"));

		Load (3, ("Car", 0), ("Controls", 2));
		Assert.Equal ("on on on on on on", States ("toyota1", "toyota2", "e36", "camtoyota1", "camtoyota2", "came36"));
		Assert.Equal ("False True False True False", States ("k.useAccelerometerForSteer", "k.steeringWheelControl", "controlls.Tilt", "controlls.steering", "controlls.arrows"));
	}

	[Fact]
	public void CountdownRunsOutIntoTheFailScreen () {
		Load (3);
		Player.Do ("wait 1");
		// Load's frame plus the 60 frames of "wait 1" give 61 steps of 1/60 s; starting from 120,
		// that leaves about 118.98, shown as 1:58.9.
		Assert.StartsWith ("1:58.9", Player.Observe ()["timer"]);
		Player.Do ("wait 120");
		Assert.Contains (GUI.drawn, d => d.what == "texture failed");
		Assert.Equal (0, Time.timeScale);
		Press ("19");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Player.components.OfType<playerbus> ().First ().levelfailed);

		// The reloaded scene starts a fresh 120-second count, so 121 seconds pass before the fail
		// screen's button 20 can be pressed.
		Player.Do ("wait 121");
		Press ("20");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void FourStopsClearTheLevelOnce () {
		Load (3, ("leveldone", 0));
		Player.Do ("enter stopf");
		Player.Do ("enter stopg");
		Player.Do ("enter stoph");
		Assert.False (Shows ("18"));
		Player.Do ("enter stopi");
		Assert.Contains (GUI.drawn, d => d.what == "texture clear");
		// The saved flag is checked only after a further second, not at the frame the clear
		// texture first shows.
		Player.Do ("wait 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("leveldone"));
		Press ("18");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void ParkingOpensTheDoorsAndReleasesTheBus () {
		Load (3);
		// Button 0 appears only once all four corner triggers are entered.
		Player.Do ("enter stopFL");
		Player.Do ("enter stopFR");
		Player.Do ("enter stopRL");
		Assert.False (Shows ("0"));
		Player.Do ("enter stopRR");
		Player.Do ("wait 7");
		Assert.False (Shows ("1"));
		Assert.Equal ("on", States ("man"));
		Press ("0");
		Assert.Equal (new[] { "doorr" }, AudioSource.played);
		Assert.Equal ("on on on on FreezePositionX on", States ("character animators", "bus.constraints", "man"));
		Player.Do ("wait 7.1");
		Assert.Equal ("off off", States ("man", "park_triggers"));
		Press ("1");
		Assert.Equal ("None on", States ("bus.constraints", "hidecanvas"));

		Load (3);
		foreach (string corner in new[] { "stopFL", "stopFR", "stopRL", "stopRR" }) {
			Player.Do ("enter " + corner);
		}
		// Leaving one corner before the wait keeps the doors shut and the bus free.
		Player.Do ("exit stopRL");
		Assert.False (Shows ("0"));
		Assert.Equal ("None", States ("bus.constraints"));
		Player.Do ("wait 7");
		Assert.False (Shows ("1"));
		Assert.Equal ("on on", States ("man", "park_triggers"));
	}

	[Fact]
	public void SideHitOffersRewindOrFails () {
		// RewindStarted is static and may stay set from an earlier test.
		RewindManager.RewindStarted = false;
		Load (3);
		Player.Do ("hit side");
		Press ("2");
		Assert.True (RewindManager.RewindStarted);
		// The rewind runs for 3 seconds of game time, so 4 seconds cover it and no fail follows.
		Player.Do ("wait 4");
		Assert.False (Player.components.OfType<playerbus> ().First ().levelfailed);

		Player.Do ("wait 3");
		Player.Do ("hit side");
		Assert.True (Shows ("2"));
		// Without pressing 2, the offer runs out into the fail screen.
		Player.Do ("wait 4");
		Assert.Contains (GUI.drawn, d => d.what == "texture failed");
	}

	[Fact]
	public void PauseStopsTimeAndMutesUntilResumed () {
		Load (3, ("sound", 0));
		Press ("17");
		Assert.Equal ("0 0", States ("Time.timeScale", "AudioListener.volume"));
		string timer = States ("timer");
		// With timeScale 0 each frame's deltaTime is 0, so the timer stays still.
		Player.Do ("wait 1");
		Assert.Equal (timer, States ("timer"));
		Press ("21");
		// Resuming restores volume 1, which matches a sound pref of 0.
		Assert.Equal ("1 1", States ("Time.timeScale", "AudioListener.volume"));
	}

	[Fact]
	public void HornButtonPlaysTheHorn () {
		Load (3);
		Press ("30");
		Assert.Equal (new[] { "hornn" }, AudioSource.played);
	}

	[Fact]
	public void PassengerLeavesAtItsStop () {
		Load (3);
		Player.Do ("enter stopf");
		Assert.Single (Player.components.OfType<stopme> ());
		Player.Do ("enter stopme");
		// Destroy takes effect at the end of the frame, when Player.Frame drops the stopme
		// component.
		Assert.Empty (Player.components.OfType<stopme> ());
	}
}

/*
 * Narrower checks beneath the JobTests journeys: dp conversion, layout scaling, bombing edge
 * cases, flight forces, input priority and the paths taken when setup or data is missing. They
 * reuse Drive and the same static engine state; ProBuildSkipsAdsOnlyInWindowsPlayer resets proVer
 * before it ends.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void DpToPixel ()
	{
		Drive.Start ();
		GUIFixedScale panel = new GameObject ("Panel").AddComponent<GUIFixedScale> ();
		ads ad = Drive.Get<ads> ("Ads");
		// At the default dpi, 50 dp is 50 px; at 240 dpi it is 75, consistent with px = dp × dpi /
		// 160 (50 × 240 / 160 = 75).
		Assert.Equal (new[] { 50, 50 }, new[] { panel.DpToPixel (50), ad.DpToPixel (50) });
		Screen.dpi = 240;
		Assert.Equal (new[] { 75, 75 }, new[] { panel.DpToPixel (50), ad.DpToPixel (50) });
	}

	[Fact]
	public void GuiFixedScaleShrinksToFit ()
	{
		Drive.Start ("click Battle");
		Screen.height = 500;
		// At a screen height of 500, Head's 400 by 300 rect shrinks by 0.8 to 320 by 240 and moves
		// to x 480.
		Assert.Contains ("gui Head 480 50 320 240", Drive.Play ("look"));
	}

	[Fact]
	public void Bombing ()
	{
		Drive.Level (1);
		// One bomb hitting Car1 twice counts once, leaving 1 car, and its Ground hit does not open
		// NoBombsWindow.
		Assert.DoesNotContain ("Active triggers", Drive.Play ("click Bomb", "hit Bomb(Clone) Car1", "hit Bomb(Clone) Car1"));
		Assert.Contains ("1 cars", Drive.Get<UnityEngine.UI.Text> ("Bombs").text);
		Drive.Play ("hit Bomb(Clone) Ground");
		Assert.False (Drive.Active ("NoBombsWindow"));

		Drive.Level (1);
		// Two drops that both miss open NoBombsWindow only after the second one lands.
		Drive.Play ("click Bomb", "hit Bomb(Clone) Ground");
		Assert.False (Drive.Active ("NoBombsWindow"));
		Drive.Play ("click Bomb", "hit Bomb(Clone) Ground");
		Assert.True (Drive.Active ("NoBombsWindow"));

		Drive.Level (1);
		// A value already stored under key "2" is not overwritten by a win.
		PlayerPrefs.SetString ("2", "Kept");
		Drive.Play ("hit Pigeon Final");
		Assert.Equal ("Kept", PlayerPrefs.GetString ("2"));
	}

	[Fact]
	public void FlightForces ()
	{
		Drive.Level (1);
		Rigidbody body = Drive.Get<Rigidbody> ("Pigeon");
		// Vertical -0.5 on the ground gives a velocity of (0, 0, -0.6).
		Drive.Play ("axis Vertical -0.5");
		Drive.Near (new Vector3 (0, 0, -0.6f), body.velocity);
		// Touching Ground during takeoff leaves the pigeon flying; once it parts from Ground, each
		// Vertical value bends a velocity of (1, 0, 0) into the listed result.
		Drive.Play ("axis Vertical 0", "key Space", "wait 1.5", "hit Pigeon Ground");
		Assert.True (Drive.Get<PigeonCharacterScript2> ("Pigeon").isFlying);
		Drive.Play ("part Pigeon Ground");
		foreach (var (v, expected) in new[] { ("0.5", new Vector3 (1, 0.26f, 0.06f)), ("0", new Vector3 (1, 0.2f, 0.02f)), ("-0.5", new Vector3 (1, -0.04f, 0.02f)) })
		{
			body.velocity = new Vector3 (1, 0, 0);
			Drive.Play ("axis Vertical " + v);
			Drive.Near (expected, body.velocity);
		}
		body.angularVelocity = new Vector3 ();
		Drive.Play ("axis Horizontal 1");
		// Full Horizontal input in flight adds a yaw rate of 0.004 about y.
		Drive.Near (new Vector3 (0, 0.004f, 0), body.angularVelocity);
	}

	[Fact]
	public void JoystickWinsOverAxes ()
	{
		Drive.Level (1);
		Drive.Play ("axis Vertical 0.3", "axis Horizontal 0.3", "stick 0.5 0.6");
		Animator animator = Drive.Get<Animator> ("Pigeon");
		// The stick overrides the keyboard axes: stick (0.5, 0.6) gives Forward 0.6 and Turn -0.5.
		Assert.Equal (new[] { 0.6f, -0.5f }, new[] { animator.floats["Forward"], animator.floats["Turn"] });
	}

	[Fact]
	public void MainMenuWithoutLevelsLoadsScene1 ()
	{
		Drive.Start ("wait 2.1");
		// With hasLevels false, Start skips the chooser and loads scene 1.
		Drive.Get<MainMenu> ("MainMenu").hasLevels = false;
		Assert.Contains ("scene 1 Level1", Drive.Play ("click Start"));
	}

	[Fact]
	public void ProBuildSkipsAdsOnlyInWindowsPlayer ()
	{
		Console.SetOut (new StringWriter ());
		// Under the pro package id, the Windows player prints no video ad, while Android still
		// does.
		Player.Start ("com.example.pigeonPro");
		Application.platform = RuntimePlatform.WindowsPlayer;
		Assert.DoesNotContain ("ad video", Drive.Play ("look"));
		Application.platform = RuntimePlatform.Android;
		Assert.Contains ("ad video", Drive.Play ("click Help", "look"));
		UnityAdsExample.proVer = false;
	}

	[Fact]
	public void AdsRemoveButtonAndSecondCopy ()
	{
		Drive.Start ();
		// A fresh ads component with a 640 by 100 remove-ads texture draws no gui, and a second
		// ads component removes itself while the first stays.
		UnityEngine.Object.Destroy (GameObject.Find ("Ads"));
		Drive.Play ("look");
		ads ad = new GameObject ("Ads").AddComponent<ads> ();
		ad.btnRemoveAdsOn = new Texture2D (640, 100);
		Assert.DoesNotContain ("gui", Drive.Play ("look"));
		new GameObject ("Copy").AddComponent<ads> ();
		Drive.Play ("look");
		Assert.False (Drive.Active ("Copy"));
		Assert.True (Drive.Active ("Ads"));
	}

	[Fact]
	public void FunctionDemoUnknownMethodThrows ()
	{
		Drive.Start ();
		new GameObject ("Demo").AddComponent<FunctionDemo> ().MethodToCall = "Baz";
		// An unknown MethodToCall makes the next update throw NullReferenceException.
		Assert.Throws<NullReferenceException> (() => Drive.Play ("look"));
	}

	[Fact]
	public void MarkerMissingSourceKeepsErrorAndOpens ()
	{
		string home = Directory.CreateTempSubdirectory ().FullName;
		Environment.SetEnvironmentVariable ("HOME", home);
		Drive.Start ("click Marker");
		// With the streaming asset missing, the download still opens the target path and leaves a
		// non-default message in the private error field.
		Application.streamingAssetsPath = home + "/missing";
		Assert.Contains ("open " + home + "/Downloads/marker.pdf", Drive.Play ("click Download", "wait 0.1"));
		string error = (string)Drive.Field (Drive.Get<downloadMarker> ("Marker"), "error");
		Assert.NotNull (error);
		Assert.NotEqual ("No Errors so far", error);
	}
}

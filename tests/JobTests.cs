/*
 * End-to-end tests that boot the game with Player.Start and then feed it text commands: wait,
 * click, key, axis, hit, part, tap, stick and look. They assert on scene objects, Time.timeScale,
 * PlayerPrefs and the lines the game writes to Console. Drive holds the shared helpers, and
 * RuleTests uses them too: Start silences startup output and runs the commands, Play continues the
 * current game, and Capture collects what an action prints. Engine.objects and the console writer
 * are static, so each test begins with Drive.Start or Drive.Level instead of relying on what an
 * earlier test left behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the games as the player does: its start, then typed commands.
public static class Drive
{
	/// <summary>
	/// The first SetOut swallows whatever Player.Start prints, so the returned text covers only the
	/// given commands; with no commands it is empty.
	/// </summary>
	public static string Start (params string[] commands)
	{
		Console.SetOut (new StringWriter ());
		Player.Start ();
		return Play (commands);
	}

	/// <summary>
	/// Waits past the menu's loading delay, then opens the level chooser and picks level n. The
	/// MainMenu test shows Start is still hidden at 1.9 s and usable by 2.1 s. Returns the output
	/// of these steps.
	/// </summary>
	public static string Level (int n) { return Start ("wait 2.1", "click Start", "click Level" + n); }

	/// <summary>
	/// Runs the commands in order without restarting, so each Play carries on from the state left
	/// by the previous Start, Level or Play.
	/// </summary>
	public static string Play (params string[] commands)
	{
		return Capture (() => Array.ForEach (commands, Player.Run));
	}

	/// <summary>
	/// The writer set here stays in place after act returns, so anything printed later goes to it
	/// until the next Capture or Start replaces it.
	/// </summary>
	public static string Capture (Action act)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		act ();
		return output.ToString ();
	}

	/// <summary>
	/// Active and Get use GameObject.Find, which misses inactive objects here: closed windows read
	/// as not active. Any and Count scan Engine.objects, so they also reach inactive objects. Get
	/// throws on a missing name, and Any throws if nothing matches.
	/// </summary>
	public static bool Active (string name) { return GameObject.Find (name) != null; }
	public static T Get<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }
	public static GameObject Any (string name) { return Engine.objects.First (g => g.name == name); }
	public static int Count (string name) { return Engine.objects.Count (g => g.name == name); }

	/// <summary>
	/// Reads a non-public instance field by reflection; an unknown name makes GetField return null,
	/// and the GetValue call then throws NullReferenceException.
	/// </summary>
	public static object Field (object o, string name)
	{
		return o.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (o);
	}

	/// <summary>
	/// Compares by distance under 0.001 rather than exact equality, because positions and
	/// velocities come from float arithmetic; on failure the message prints both vectors.
	/// </summary>
	public static void Near (Vector3 expected, Vector3 actual) { Assert.True ((expected - actual).magnitude < 0.001f, expected + " != " + actual); }
}

public class JobTests
{
	/// <summary>
	/// Expected text is joined with Environment.NewLine so it matches the line endings Console
	/// writes on the host.
	/// </summary>
	static readonly string nl = Environment.NewLine;

	[Fact]
	public void MainMenu ()
	{
		// Sets the private static loadingAdsCheck flag to false before starting, so the menu runs
		// its loading screen with the flag off.
		typeof (MainMenu).GetField ("loadingAdsCheck", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, false);
		// At 1.9 s the loading screen is still up and Start is hidden; the next 0.2 s crosses 2 s,
		// after which Start can be clicked.
		Drive.Start ("wait 1.9");
		Assert.True (Drive.Active ("Loading"));
		Assert.False (Drive.Active ("Start"));
		Drive.Play ("wait 0.2", "click Start");
		Assert.False (Drive.Active ("Loading"));
		Assert.True (Drive.Active ("Level5"));
		Assert.False (Drive.Active ("Start"));
		// Escape from the level chooser goes back to the start buttons; Escape on the top menu
		// prints quit.
		Drive.Play ("key Escape");
		Assert.True (Drive.Active ("Start"));
		Assert.False (Drive.Active ("Level5"));
		// Each link button prints one open line, in click order.
		Assert.Equal ("open market://details?id=Example+Publisher" + nl + "open market://details?id=com.example.pigeon" + nl
			+ "open https://docs.example/licence-agreement" + nl + "quit" + nl, Drive.Play ("click MoreGames", "click RateUs", "click Licence", "key Escape"));
		// After a fresh Start, the Start button is active right after one look, without the 2 s
		// wait seen above.
		Drive.Start ("look");
		Assert.True (Drive.Active ("Start"));
		// Loading is inactive at this point, so it is fetched with Any; choosing a level switches
		// it back on while scene 3 loads.
		GameObject loading = Drive.Any ("Loading");
		Assert.Contains ("scene 3 Level3", Drive.Play ("click Start", "click Level3"));
		Assert.True (loading.activeSelf);
	}

	[Fact]
	public void LevelStartAndHud ()
	{
		Drive.Level (5);
		Drive.Play ("look");
		Assert.False (Drive.Active ("PauseWindow") || Drive.Active ("WinWindow") || Drive.Active ("FailWindow") || Drive.Active ("NoBombsWindow"));
		Assert.False (Drive.Any ("NextLevel").activeSelf);
		// The HUD text holds time left, remaining cars and remaining bombs, one per line.
		Assert.Equal ("80 s left" + nl + "6 cars" + nl + "7 bombs", Drive.Get<UnityEngine.UI.Text> ("Bombs").text);
		// The 80 s limit runs out between 79.9 s and 80.1 s; failing opens FailWindow and sets
		// timeScale to 0.
		Drive.Play ("wait 79.9");
		Assert.False (Drive.Active ("FailWindow"));
		Drive.Play ("wait 0.2");
		Assert.True (Drive.Active ("FailWindow"));
		Assert.Equal (0, Time.timeScale);

		// With every car tagged BombTaret switched off, the Bomb button disappears, the cars line
		// drops out of the HUD text and NextLevel shows.
		Drive.Level (1);
		foreach (GameObject car in GameObject.FindGameObjectsWithTag ("BombTaret"))
			car.SetActive (false);
		Drive.Play ("look");
		Assert.False (Drive.Active ("Bomb"));
		Assert.True (Drive.Any ("NextLevel").activeSelf);
		Assert.Equal ("30 s left" + nl + "3 bombs", Drive.Get<UnityEngine.UI.Text> ("Bombs").text);
	}

	[Fact]
	public void Bombing ()
	{
		Drive.Level (1);
		GameObject pigeon = GameObject.Find ("Pigeon");
		// The spawn point follows the pigeon's position and rotation: with this 90-degree turn
		// about x, the bomb appears one unit along world -z from (1, 2, 3).
		pigeon.transform.position = new Vector3 (1, 2, 3);
		pigeon.transform.rotation = new Quaternion (0.7071068f, 0, 0, 0.7071068f);
		Drive.Play ("click Bomb");
		Drive.Near (new Vector3 (1, 2, 2), GameObject.Find ("Bomb(Clone)").transform.position);
		// A bomb touching the pigeon prints no OnBombOutBombTrigger line.
		Assert.DoesNotContain ("OnBombOutBombTrigger", Drive.Play ("hit Bomb(Clone) Pigeon"));
		// The Car1 hit removes one car and the Ground hit removes the clone; the count of bombs
		// goes from 3 to 2 for this single drop.
		Drive.Play ("hit Bomb(Clone) Car1", "hit Bomb(Clone) Ground");
		Assert.Equal ("30 s left" + nl + "1 cars" + nl + "2 bombs", Drive.Get<UnityEngine.UI.Text> ("Bombs").text);
		Assert.Equal (0, Drive.Count ("Bomb(Clone)"));
		// Three clicks leave only two clones, because just two bombs remained.
		Drive.Play ("click Bomb", "click Bomb", "click Bomb");
		Assert.Equal (2, Drive.Count ("Bomb(Clone)"));
		// Destroying the last car wins the level and stores the string under key "2", the next
		// level's number.
		Drive.Play ("hit Bomb(Clone) Car2");
		Assert.True (Drive.Active ("WinWindow"));
		Assert.Equal ("Unclocked", PlayerPrefs.GetString ("2"));
	}

	[Fact]
	public void WindowsAndLeaving ()
	{
		Drive.Level (1);
		// After two Escapes the pause window is still open, the game GUI is hidden and time is
		// stopped.
		Drive.Play ("key Escape", "key Escape");
		Assert.True (Drive.Active ("PauseWindow"));
		Assert.False (Drive.Active ("GameGui"));
		Assert.Equal (0, Time.timeScale);
		Drive.Play ("click Resume");
		Assert.False (Drive.Active ("PauseWindow"));
		Assert.True (Drive.Active ("GameGui"));
		Assert.Equal (1, Time.timeScale);
		// Retry reloads the current level, and winning at Final then NextLevel loads the following
		// scene index.
		Assert.Contains ("scene 1 Level1", Drive.Play ("click Pause", "click Retry"));
		Assert.Contains ("scene 2 Level2", Drive.Play ("hit Pigeon Final", "click NextLevel"));
		Assert.Contains ("scene 0 Menu", Drive.Play ("click Pause", "click MainMenu"));
		// In the battle scene, Menu returns to scene 0 and leaves LoadingPanel switched on during
		// the load; Escape does the same.
		Drive.Play ("click Battle");
		GameObject panel = Drive.Any ("LoadingPanel");
		Assert.Contains ("scene 0 Menu", Drive.Play ("click Menu"));
		Assert.True (panel.activeSelf);
		Assert.Contains ("scene 0 Menu", Drive.Play ("click Battle", "key Escape"));
	}

	[Fact]
	public void GoalAndFailZones ()
	{
		Drive.Level (1);
		// FailZone starts inactive, so it is switched on by hand through Any; by default, Dummy005
		// entering it fails the level.
		Assert.False (Drive.Active ("FailZone"));
		Drive.Any ("FailZone").SetActive (true);
		Drive.Play ("hit Dummy005 FailZone");
		Assert.True (Drive.Active ("FailWindow"));

		Drive.Level (1);
		Drive.Any ("FailZone").SetActive (true);
		// With OnExit, entering does nothing; leaving fails the level and prints the error line
		// for the pigeon.
		Drive.Get<FailTrigger> ("FailZone").triggerOption = FailTrigger.TrigOptions.OnExit;
		Drive.Play ("hit Pigeon FailZone");
		Assert.False (Drive.Active ("FailWindow"));
		Assert.Contains ("error: trigger out Pigeon", Drive.Play ("part Pigeon FailZone"));
		Assert.True (Drive.Active ("FailWindow"));

		Drive.Level (1);
		// Final wins only when the pigeon reaches it, not Dummy005.
		Drive.Play ("hit Dummy005 Final");
		Assert.False (Drive.Active ("WinWindow"));
		Drive.Play ("hit Pigeon Final");
		Assert.True (Drive.Active ("WinWindow"));

		Drive.Level (1);
		// With freeWorld set, reaching Final neither opens WinWindow nor unlocks key "2", though
		// timeScale reads 0 afterwards.
		Drive.Get<GamePigeon> ("Game").freeWorld = true;
		Drive.Play ("hit Pigeon Final");
		Assert.False (Drive.Active ("WinWindow"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (PlayerPrefs.HasKey ("2"));
	}

	[Fact]
	public void FlyingThePigeon ()
	{
		Drive.Level (1);
		PigeonCharacterScript2 pigeon = Drive.Get<PigeonCharacterScript2> ("Pigeon");
		// L, E and H fire Landing, Eat and Hop in order, and the two axes go straight into the
		// Forward and Turn floats.
		Drive.Play ("key L", "key E", "key H", "axis Vertical 0.5", "axis Horizontal 0.25");
		Assert.Equal (new[] { "Landing", "Eat", "Hop" }, pigeon.pigeonAnimator.triggers);
		Assert.Equal (0.5f, pigeon.pigeonAnimator.floats["Forward"]);
		Assert.Equal (0.25f, pigeon.pigeonAnimator.floats["Turn"]);
		// Holding Vertical at 0.9 for 3.1 s fires Soar; touching Ground afterwards fires Landing
		// as the fifth trigger.
		Drive.Play ("axis Vertical 0.9", "wait 3.1");
		Assert.Equal (new[] { "Landing", "Eat", "Hop", "Soar" }, pigeon.pigeonAnimator.triggers);
		Drive.Play ("hit Pigeon Ground");
		Assert.Equal ("Landing", pigeon.pigeonAnimator.triggers[4]);
		Drive.Level (1);
		pigeon = Drive.Get<PigeonCharacterScript2> ("Pigeon");
		// Space takes off after a delay of between 0.9 s and 1.1 s. In flight root motion is off,
		// and landing on Ground turns it back on.
		Drive.Play ("key Space", "wait 0.9");
		Assert.False (pigeon.isFlying);
		Drive.Play ("wait 0.2");
		Assert.True (pigeon.isFlying);
		Assert.False (pigeon.pigeonAnimator.applyRootMotion);
		Drive.Play ("wait 2", "hit Pigeon Ground");
		Assert.False (pigeon.isFlying);
		Assert.True (pigeon.pigeonAnimator.applyRootMotion);
	}

	[Fact]
	public void ActionButtons ()
	{
		Drive.Level (1);
		// Attack and Soar fire their triggers. Once the pigeon is airborne, the Hop and Eat
		// buttons and their icons are disabled while Soar stays enabled, and landing restores
		// them.
		Drive.Play ("click Attack", "click Soar", "wait 1.1");
		Assert.Equal (new[] { "Attack", "Soar" }, Drive.Get<Animator> ("Pigeon").triggers);
		Assert.False (Drive.Get<UnityEngine.UI.Image> ("Hop").enabled || Drive.Get<UnityEngine.UI.Image> ("Eat").enabled);
		Assert.False (Drive.Active ("HopIcon") || Drive.Active ("EatIcon"));
		Assert.True (Drive.Get<UnityEngine.UI.Image> ("Soar").enabled);
		Drive.Play ("wait 2", "hit Pigeon Ground");
		Assert.True (Drive.Get<UnityEngine.UI.Image> ("Hop").enabled && Drive.Active ("HopIcon") && Drive.Active ("EatIcon"));
	}

	[Fact]
	public void JoystickHiding ()
	{
		Drive.Level (1);
		Drive.Play ("look");
		// The joystick hides while the pause window is open and returns on Resume.
		Assert.True (Drive.Active ("Joystick"));
		Drive.Play ("key Escape");
		Assert.False (Drive.Active ("Joystick"));
		Drive.Play ("click Resume");
		Assert.True (Drive.Active ("Joystick"));
	}

	[Fact]
	public void Followers ()
	{
		Drive.Level (1);
		Drive.Play ("look");
		// With the pigeon moved to (5, 0, 0), the arrow sits at an offset of (0, 1, 2) and points
		// back along (0, -1, -2), while the camera faces Dummy005.
		GameObject.Find ("Pigeon").transform.position = new Vector3 (5, 0, 0);
		Drive.Play ("look");
		Transform arrow = GameObject.Find ("Arrow").transform, camera = GameObject.Find ("Camera").transform;
		Drive.Near (new Vector3 (5, 1, 2), arrow.position);
		Drive.Near (new Vector3 (0, -1, -2).normalized, arrow.forward);
		Drive.Near ((GameObject.Find ("Dummy005").transform.position - camera.position).normalized, camera.forward);
	}

	[Fact]
	public void Seeds ()
	{
		Drive.Level (1);
		Drive.Play ("look");
		// Level 1 places five active Seed clones, each at ground height and within 3 units on x
		// and z of (0, 0, 5).
		GameObject[] seeds = Engine.objects.Where (g => g.name == "Seed(Clone)" && g.activeSelf).ToArray ();
		Assert.Equal (5, seeds.Length);
		foreach (GameObject seed in seeds)
		{
			Vector3 d = seed.transform.position - new Vector3 (0, 0, 5);
			Assert.True (Math.Abs (d.x) <= 3 && d.y == 0 && Math.Abs (d.z) <= 3);
		}
	}

	[Fact]
	public void VideoAds ()
	{
		// Loading the menu or the Help scene prints a video ad; turning a tutorial page does not.
		Assert.Contains ("ad video", Drive.Start ("look"));
		Assert.Contains ("ad video", Drive.Play ("click Help", "look"));
		Assert.DoesNotContain ("ad video", Drive.Play ("click Right"));
		Assert.Contains ("ad video", Drive.Play ("click Continue", "look"));
		// Only one UnityAdsExample exists after these scene changes, and its static
		// ShowRewardedAds runs with a null argument.
		Assert.Single (UnityEngine.Object.FindObjectsOfType<UnityAdsExample> ());
		Assert.Equal ("ad rewardedVideo" + nl, Drive.Capture (() => UnityAdsExample.ShowRewardedAds (null)));
	}

	[Fact]
	public void BannerInterstitialRemoveAds ()
	{
		string start = Drive.Start ("look");
		Assert.Contains ("ad banner banner-id", start);
		// The remove-ads button is drawn at x 0, y 620, 320 by 50, so a tap at (10, 630) falls
		// inside it and opens the pro store page.
		Assert.Contains ("gui RemoveAdsOff 0 620 320 50", start);
		// An interstitial shows on each move between the menu and Help.
		Assert.Contains ("ad interstitial interstitial-id", Drive.Play ("click Help"));
		Assert.Contains ("ad interstitial interstitial-id", Drive.Play ("click Continue"));
		Assert.Single (UnityEngine.Object.FindObjectsOfType<ads> ());
		Assert.Contains ("open market://details?id=com.example.pigeonPro", Drive.Play ("tap 10 630"));
	}

	[Fact]
	public void BattleMenu ()
	{
		Drive.Start ("look");
		// Both objects start inactive, so Any fetches them. Battle turns them on and loads scene 8
		// with sceneMode 0, while Single loads the same scene with sceneMode 1.
		GameObject loading = Drive.Any ("BattleLoading"), shadow = Drive.Any ("Shadow");
		Assert.False (loading.activeSelf);
		Assert.Contains ("scene 8 Battle", Drive.Play ("click Battle"));
		Assert.True (loading.activeSelf && shadow.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("sceneMode"));
		Assert.Contains ("scene 8 Battle", Drive.Play ("click Menu", "click Single"));
		Assert.Equal (1, PlayerPrefs.GetInt ("sceneMode"));
		Assert.Contains ("scene 6 Help", Drive.Play ("click Menu", "click Help"));
		Assert.Contains ("scene 7 Marker", Drive.Play ("click Continue", "click Marker"));
		// Escape from Marker returns to the menu, and Exit prints quit and sets Engine.quit.
		Assert.Contains ("quit", Drive.Play ("key Escape", "click Exit"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Tutorial ()
	{
		Drive.Start ("click Help", "look");
		// The tutorial opens on Image1; Left moves to Image3, and Right goes back to Image1.
		Assert.Equal ("Image1", GameObject.Find ("Tutorial").GetComponent<tutorial> ().images.Single (i => i.activeSelf).name);
		Drive.Play ("click Left");
		Assert.True (Drive.Active ("Image3") && !Drive.Active ("Image1"));
		Drive.Play ("click Right");
		Assert.True (Drive.Active ("Image1") && !Drive.Active ("Image3"));
		Assert.Contains ("scene 0 Menu", Drive.Play ("click Continue"));
		Assert.Contains ("scene 0 Menu", Drive.Play ("click Help", "key Escape"));
	}

	[Fact]
	public void MarkerDownload ()
	{
		// HOME points at a fresh temp folder with a Downloads subfolder, so the copy lands where
		// the test can read it. After 0.1 s the copy must match the streaming asset byte for byte
		// and be opened.
		string home = Directory.CreateTempSubdirectory ().FullName;
		Directory.CreateDirectory (home + "/Downloads");
		Environment.SetEnvironmentVariable ("HOME", home);
		Assert.Contains ("open " + home + "/Downloads/marker.pdf", Drive.Start ("click Marker", "click Download", "wait 0.1"));
		Assert.Equal (File.ReadAllBytes (Application.streamingAssetsPath + "/marker.pdf"), File.ReadAllBytes (home + "/Downloads/marker.pdf"));
		Assert.Contains ("scene 0 Menu", Drive.Play ("key Escape"));
	}

	[Fact]
	public void BattleHud ()
	{
		// Tap (640, 450) falls inside Restart (490 to 790, 410 to 510) and reloads scene 8; tap
		// (640, 560) falls inside Exit (510 to 610) and returns to the menu.
		string look = Drive.Start ("click Battle", "look");
		foreach (string draw in new[] { "TankPlayer 0 0 64 48", "TankPlayer 0 96 64 48", "TankEnemy 1216 0 64 48", "TankEnemy 1216 96 64 48",
			"Head 440 110 400 300", "Tail 440 410 400 100", "RestartOff 490 410 300 100", "ExitOff 490 510 300 100" })
			Assert.Contains ("gui " + draw + nl, look);
		Assert.Contains ("scene 8 Battle", Drive.Play ("tap 640 450"));
		Assert.Contains ("scene 0 Menu", Drive.Play ("tap 640 560"));
	}

	[Fact]
	public void ImageEffects ()
	{
		Drive.Start ("click Battle", "look");
		TwirlEffect twirl = Drive.Get<TwirlEffect> ("Camera");
		// VortexEffect's material gets _RadiusX 0.4. After angle and center are set, the next look
		// copies them into TwirlEffect's material along with radii of 0.3.
		Assert.Equal (0.4f, Drive.Get<VortexEffect> ("Camera").material.GetFloat ("_RadiusX"));
		twirl.angle = 10;
		twirl.center = new Vector2 (0.25f, 0.75f);
		Drive.Play ("look");
		Material m = twirl.material;
		Assert.Equal (new[] { 10, 0.25f, 0.75f, 0.3f, 0.3f }, new[] { "_Angle", "_CenterX", "_CenterY", "_RadiusX", "_RadiusY" }.Select (m.GetFloat));
	}

	[Fact]
	public void FunctionDemo ()
	{
		// Starting the game alone prints Foo.
		Assert.Contains ("Foo" + nl, Drive.Start ("look"));
	}

	[Fact]
	public void Screenshots ()
	{
		Drive.Start ();
		snapshot shot = new GameObject ("Snapshot").AddComponent<snapshot> ();
		// Resets the private static frame counter. 0.98 s after opening Help, one screenshot is
		// written with the 2560x1440 prefix, the next 0.98 s writes none, and calling MakeScr
		// directly writes a bare numbered file.
		typeof (snapshot).GetField ("frame", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, 0);
		string output = Drive.Play ("click Help", "wait 0.98");
		Assert.True (Drive.Active ("Snapshot"));
		Assert.Matches ("^screenshot Screenshots/\\[2560x1440\\]\\d+\\.png$", output.Split (nl).Single (l => l.StartsWith ("screenshot")));
		Assert.DoesNotContain ("screenshot", Drive.Play ("wait 0.98"));
		Assert.Matches ("^screenshot \\d+\\.png$", Drive.Capture (shot.MakeScr).Trim ());
	}

	[Fact]
	public void Window ()
	{
		Drive.Start ();
		// After Init with Pause, ShowWindow(Win) records Win, stops time and hides gui while
		// windowGo stays off. ShowWindow(Pause) turns windowGo on. HideWindow resets currentWindow
		// to None, restores timeScale to 1 and shows gui again.
		Window window = new GameObject ("Window").AddComponent<Window> ();
		window.windowGo = new GameObject ("WindowGo");
		window.gui = new GameObject ("Gui");
		window.Init (global::Window.WindowType.Pause);
		window.ShowWindow (global::Window.WindowType.Win);
		Assert.Equal (global::Window.WindowType.Win, global::Window.currentWindow);
		Assert.Equal (0, Time.timeScale);
		Assert.False (window.gui.activeSelf);
		Assert.False (window.windowGo.activeSelf);
		window.ShowWindow (global::Window.WindowType.Pause);
		Assert.True (window.windowGo.activeSelf);
		window.HideWindow ();
		Assert.False (window.windowGo.activeSelf);
		Assert.Equal (global::Window.WindowType.None, global::Window.currentWindow);
		Assert.Equal (1, Time.timeScale);
		Assert.True (window.gui.activeSelf);
	}
}

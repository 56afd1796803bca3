// The scenes in build order, built in code: only the objects, fields, tags and buttons that the scripts
// look up or need. Textures are blank placeholders with sizes.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Scenes
{
	/// <summary>
	/// The order of these calls is the build order. Index 0 is Menu, which Player.Start loads, 1 to
	/// 5 are Level1 to Level5, then Help is 6, Marker 7 and Battle 8. Application.LoadLevel by name
	/// looks a scene up by its index in this list.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene ("Menu", Menu);
		for (int n = 1; n <= 5; n++)
		{
			// Copying n into level gives each lambda its own number. A for loop shares one
			// variable across its passes, so capturing n itself would make every level scene run
			// Level (6), the value n holds once the loop ends.
			int level = n;
			Engine.AddScene ("Level" + n, () => Level (level));
		}
		Engine.AddScene ("Help", Help);
		Engine.AddScene ("Marker", Marker);
		Engine.AddScene ("Battle", Battle);
	}

	/// <summary>
	/// The parent is set before SetActive. SetActive and AddComponent both call Engine.Wake, but
	/// Wake returns at once while a scene is being built, so Awake runs only after the whole scene
	/// exists and every field below has been filled in.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Each call makes a new active object of that name that holds only its Transform and one T,
	/// and returns the component rather than the object.
	/// </summary>
	static T Add<T> (string name, Transform parent = null) where T : Component, new ()
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Returns the object rather than the Button, so callers can store it in GameObject fields or
	/// switch it on and off.
	/// </summary>
	static GameObject Btn (string name, Transform parent, Action onClick)
	{
		Button button = Add<Button> (name, parent);
		button.onClick.AddListener (onClick);
		return button.gameObject;
	}

	static Texture2D Tex (string name, int width, int height)
	{
		return new Texture2D (width, height) { name = name };
	}

	/// <summary>
	/// Camera.main finds the camera by this tag, so a scene whose camera lacks it has no main
	/// camera.
	/// </summary>
	static GameObject MainCamera ()
	{
		GameObject camera = Obj ("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	static void Menu ()
	{
		MainMenu main = Add<MainMenu> ("MainMenu");
		main.loadingText = Obj ("Loading");
		// These four buttons start inactive (the loop below). GameObject.Find skips inactive
		// objects, so the player's click command answers "no such active object" for them until a
		// script activates them.
		main.menuStuff = new[] { Btn ("Start", null, main.OnStart), Btn ("MoreGames", null, main.MoreGames),
			Btn ("RateUs", null, main.OnRateUs), Btn ("Licence", null, main.OpenLicenceAgrement) };
		foreach (GameObject button in main.menuStuff)
			button.SetActive (false);
		main.levelPanel = Obj ("Levels");
		for (int n = 1; n <= 5; n++)
		{
			int level = n;
			// Each button loads its own level number, copied as in Register.
			Btn ("Level" + n, main.levelPanel.transform, () => main.LoadLevel (level));
		}
		menu battleMenu = Add<menu> ("BattleMenu");
		battleMenu.txtLoading = Obj ("BattleLoading");
		battleMenu.shadow = Obj ("Shadow");
		Btn ("Battle", null, battleMenu.loadBattle);
		Btn ("Single", null, battleMenu.loadSingle);
		Btn ("Help", null, battleMenu.help);
		Btn ("Marker", null, battleMenu.showMarker);
		Btn ("Exit", null, battleMenu.exit);
		main.adsGo = Add<ads> ("Ads");
		main.adsGo.adUnitId = "banner-id";
		main.adsGo.adInterstitialId = "interstitial-id";
		main.adsGo.btnRemoveAdsOn = Tex ("RemoveAdsOn", 640, 100);
		main.adsGo.btnRemoveAdsOff = Tex ("RemoveAdsOff", 640, 100);
		Add<UnityAdsExample> ("UnityAds");
		Add<FunctionDemo> ("FunctionDemo").MethodToCall = "Foo";
	}

	// Level n has n + 1 cars and one bomb more than cars.
	static void Level (int n)
	{
		GamePigeon game = Add<GamePigeon> ("Game");
		Transform canvas = Obj ("Canvas").transform;
		game.gameGui = Obj ("GameGui", canvas);
		Btn ("Pause", game.gameGui.transform, game.OnPressPause);
		game.bombButton = Btn ("Bomb", game.gameGui.transform, game.OnBomb);
		game.bombsAmount = Add<Text> ("Bombs", game.gameGui.transform);
		Add<Text> ("Timer", game.gameGui.transform);
		// Builds a panel whose buttons each call the GamePigeon method named "OnPress" plus the
		// button's label. For example, "NextLevel" binds OnPressNextLevel. A label with no such
		// method makes CreateDelegate throw ArgumentException while the scene is built.
		Func<string, string[], GameObject> window = (name, buttons) => {
			GameObject w = Obj (name, canvas);
			foreach (string button in buttons)
				Btn (button, w.transform, (Action)Delegate.CreateDelegate (typeof (Action), game, "OnPress" + button));
			return w;
		};
		game.pauseWindow = window ("PauseWindow", new[] { "Resume", "Retry", "MainMenu" });
		game.winWindow = window ("WinWindow", new[] { "NextLevel", "Retry", "MainMenu" });
		game.failWindow = window ("FailWindow", new[] { "Retry", "MainMenu" });
		game.failNoBomsWindow = window ("NoBombsWindow", new[] { "Retry", "MainMenu" });
		// Transform.Find searches only direct children, which works because window puts each
		// button straight under its panel.
		game.nextLevelButton = game.winWindow.transform.Find ("NextLevel").gameObject;

		// The bomb prefab is inactive, so it gets no Awake, Start or other messages and
		// GameObject.Find can't reach it; only its copies take part in the game.
		game.bobm = Obj ("Bomb", null, false);
		game.bobm.AddComponent<MeshCollider> ();
		game.bobm.AddComponent<Bomb> ();
		game.bombOffset = new Vector3 (0, -1, 0);

		GameObject pigeon = game.pigeonInstance = Obj ("Pigeon");
		pigeon.AddComponent<Animator> ();
		pigeon.AddComponent<Rigidbody> ();
		pigeon.AddComponent<CapsuleCollider> ();
		pigeon.AddComponent<PigeonCharacterScript2> ();
		pigeon.AddComponent<PigeonUserControllerScript2> ();
		GameObject dummy = Obj ("Dummy005", pigeon.transform);
		dummy.transform.localPosition = new Vector3 (0, 0.3f, 0.2f);
		dummy.AddComponent<Collider> ();
		foreach (string action in new[] { "Soar", "Landing", "Hop", "Eat", "Attack" })
		{
			// Each of the five action buttons gets an Image, an OnClickLazy and a child icon
			// object named after the action plus "Icon".
			GameObject button = Add<Button> (action, canvas).gameObject;
			button.AddComponent<Image> ();
			button.AddComponent<OnClickLazy> ();
			Obj (action + "Icon", button.transform);
		}
		hideJoystick hider = game.gameObject.AddComponent<hideJoystick> ();
		hider.joystick = new[] { Add<Joystick> ("Joystick", canvas).gameObject };
		hider.hideIfVisible = new[] { game.pauseWindow, game.winWindow, game.failWindow, game.failNoBomsWindow };
		Arrowmovement arrow = Add<Arrowmovement> ("Arrow");
		arrow.player = pigeon;
		arrow.transform.position = new Vector3 (0, 1, 2);

		MainCamera ().transform.position = new Vector3 (0, 2, -5);

		Level level = Add<Level> ("Level");
		// bombAmount is n + 2 against n + 1 cars. Level 1 has 3 bombs for 2 cars and Level 5 has 7
		// bombs for 6 cars.
		level.bombAmount = n + 2;
		// Only Level5, the highest level built by Register, is marked as the last one.
		level.lastLevel = n == 5;
		// Each level scene holds exactly one Level, so game.levels always has a single entry.
		game.levels = new[] { level };
		for (int i = 1; i <= n + 1; i++)
		{
			GameObject car = Obj ("Car" + i);
			// The tag must be spelled exactly as Bomb.OnTriggerEnter compares it. Because the
			// collider is a trigger, a hit command reaches the bomb as OnTriggerEnter. The cars
			// stand in a row at x = 3, 6 and so on up to 3 (n + 1), all at z = 10.
			car.tag = "BombTaret";
			car.AddComponent<Collider> ().isTrigger = true;
			car.transform.position = new Vector3 (3 * i, 0, 10);
		}
		level.finalTrigger = Obj ("Final");
		level.finalTrigger.AddComponent<Collider> ().isTrigger = true;
		level.finalTrigger.AddComponent<Trigger> ();
		GameObject failZone = Obj ("FailZone");
		failZone.AddComponent<Collider> ().isTrigger = true;
		failZone.AddComponent<FailTrigger> ();
		Obj ("Ground").AddComponent<Collider> ();
		SemkiLoader seeds = Add<SemkiLoader> ("Seeds");
		seeds.transform.position = new Vector3 (0, 0, 5);
		seeds.semkiAmount = 5;
		// The seed prefab is inactive, like the bomb, so only what SemkiLoader makes from it shows
		// up in look or can be found by name.
		seeds.semkaPrefab = Obj ("Seed", null, false);
		seeds.radOfSemkas = new Vector3 (3, 0, 3);
	}

	static void Help ()
	{
		tutorial tut = Add<tutorial> ("Tutorial");
		tut.images = new[] { Obj ("Image1"), Obj ("Image2"), Obj ("Image3") };
		Btn ("Left", null, tut.leftTutorial);
		Btn ("Right", null, tut.rightTutorial);
		Btn ("Continue", null, tut.continueTutorial);
	}

	static void Marker ()
	{
		Btn ("Download", null, Add<downloadMarker> ("Marker").download);
	}

	static void Battle ()
	{
		GUIHealth health = Add<GUIHealth> ("Health");
		health.tankPlayer = Tex ("TankPlayer", 64, 48);
		health.tankEnemy = Tex ("TankEnemy", 64, 48);
		GUIFixedScale end = Add<GUIFixedScale> ("EndPanel");
		end.imgHead = Tex ("Head", 400, 300);
		end.imgTail = Tex ("Tail", 400, 100);
		end.btnRestartOn = Tex ("RestartOn", 300, 100);
		end.btnRestartOff = Tex ("RestartOff", 300, 100);
		end.btnExitOn = Tex ("ExitOn", 300, 100);
		end.btnExitOff = Tex ("ExitOff", 300, 100);
		// The end panel's button reloads Battle by name, which resolves to index 8. The load
		// happens at the end of the frame through Engine.next.
		end.gameObject.AddComponent<Button> ().onClick.AddListener (() => Application.LoadLevel ("Battle"));
		MenuButton menuButton = Add<MenuButton> ("Menu");
		menuButton.loadingPanel = Obj ("LoadingPanel", null, false);
		menuButton.gameObject.AddComponent<Button> ().onClick.AddListener (menuButton.OnMenu);
		GameObject camera = MainCamera ();
		camera.AddComponent<TwirlEffect> ();
		camera.AddComponent<VortexEffect> ();
	}
}
